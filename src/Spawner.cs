using UnityEngine;
using UnityEngine.Networking;

/*  The spawner is an object whose purpose is to spawn zombies or survivors. It has the ability to know if it is visible
    and how far from other players it is, and if it has players near to him. It know how
    to spawn depending on the rules that were setted by the server. (Max numbers of entities, probabilities of apparition...)
    It is attached to the Spawner objects. */

public class Spawner : NetworkBehaviour {

    /// <summary>
    /// This object is shown while the spawner is a normal one. The system spawner hides it, and a
    /// revealed boss replaces it on every client.
    /// </summary>
    public GameObject obj;
    // This parent game object is animated while the spawner is active.
    public GameObject rotateObj;
    // The object with boss animations or panel spawner.
    public GameObject bossObj;
    // The transform is cached for better performance.
    [HideInInspector]
    public Transform selfTrans;
    // This is the single spawner that can spawn all types of entities.
    [SyncVar]
    public bool systemSpawner;
    /// <summary>
    /// Set only by the server and read by clients to place the spawner.
    /// </summary>
    [SyncVar]
    public Vector3 spawnerPos = Vector3.zero;
    [SyncVar]
    private Quaternion bossRot = Quaternion.identity;
    // These variables set the state of the animations for the boss.
    [SyncVar]
    private bool bossMoving;
    [SyncVar]
    private float bossSpeed;
    public bool isActive;
    // This type will get the rules depending on the instructions from the server.
    private int spawnType;
    private bool forceSpawn;
    private int randomValue;
    private int choosedType;
    private bool allowSpawn = true;
    private Collider[] soldierGroup;
    private Collider[] zombieGroup;
    private int[] weapons;
    private bool firstSpawner;
    private Transform objTrans;
    private Transform bossTrans;
    private Animator bossAnim;

    /// <summary>
    /// The weapons array is sized once here to the weapon count, so every huWeapon rule value
    /// must be a valid index into it.
    /// </summary>
    void Start () {
        selfTrans = transform;
        weapons = new int[WeaponsManager.weaponsManagerScript.weapons.Length];
        // The invoke repeating is used by both spawner types.
        InvokeRepeating("CheckSystemSpawner", 0.1f, 1.0f);
        // If the spawner has a platform where it spawns...
        if(rotateObj) {
            objTrans = rotateObj.transform;
        }
        if(bossObj) {
            bossTrans = bossObj.transform;
            bossAnim = bossObj.GetComponent<Animator>();
        }
    }

    // With this update we update the animations of the bosses from the clients and set the transform status to all
    // the players with the help of synvars.
    void Update () {
        // The dummy objects will only be updated in normal spawners.
        if(!systemSpawner) {
            if(isServer) {
                // Only movements over 0.1 units are written, which keeps the SyncVar from being
                // marked dirty every frame.
                if(Vector3.Distance(spawnerPos, selfTrans.position) > 0.1f) {
                    // Here we send the spawner position to all the clients.
                    spawnerPos = selfTrans.position;
                }
                // If the spawner has a boss in it. (This is not the system spawner)
                if(bossObj.activeInHierarchy) {
                    // The rotation is sent only when it differs by more than 1 degree.
                    if(Quaternion.Angle(bossRot, bossTrans.rotation) > 1.0f) {
                        bossRot = bossTrans.rotation;
                    }
                    // Here we send the boss animations of the clients.
                    if(bossMoving != bossAnim.GetBool("Moving")) {
                        bossMoving = bossAnim.GetBool("Moving");
                    }
                    if(bossSpeed != bossAnim.GetFloat("Speed")) {
                        bossSpeed = bossAnim.GetFloat("Speed");
                    }
                }
            } else {
                // Within 10 units the client eases toward the server position. At 60 fps it covers
                // about 0.17 of the gap per frame. Farther off it snaps, so a large jump is not
                // drawn as a slide.
                if(Vector3.Distance(spawnerPos, selfTrans.position) < 10.0f) {
                    selfTrans.position = Vector3.Lerp(selfTrans.position, spawnerPos, Time.deltaTime * 10.0f);
                } else {
                    selfTrans.position = spawnerPos;
                }
                if(bossObj.activeInHierarchy) {
                    // And here we update the animations and transform status for the client with updated data from the server.
                    bossTrans.rotation = Quaternion.Lerp(bossTrans.rotation, bossRot, Time.deltaTime * 15.0f);
                    bossAnim.SetBool("Moving", bossMoving);
                    bossAnim.SetFloat("Speed", bossSpeed);
                }
            }
            // Here is the platform rotation.
            if(obj && rotateObj && objTrans && obj.activeInHierarchy) {
                // 90 degrees per second turns the platform once every 4 seconds.
                objTrans.Rotate(Vector3.up * Time.deltaTime * 90.0f);
            }
        }
    }

    public void InitalizeSpawn (bool _systemSpawner) {
        systemSpawner = _systemSpawner;
        // These values are copied when the spawner starts, so later menu changes don't reach
        // spawners that already exist.
        forceSpawn = UnitSpawnMenu.unitSpawnMenuScript.forceSpawn;
        spawnType = UnitSpawnMenu.unitSpawnMenuScript.spawnType;
        // If it is the system spawner, the same script is used for both entities.
        if(systemSpawner) {
            // Each period is drawn once from 0.5 to 1.0 seconds, so spawners don't all poll on the
            // same frame.
            InvokeRepeating("ZbSendSpawnRequest", 0.1f, Random.Range(0.5f, 1.0f));
            InvokeRepeating("HuSendSpawnRequest", 0.1f, Random.Range(0.5f, 1.0f));
            // We set this new datatemp spawner and the forcespawn to false, we don't need it in this type of spawner.
            DataTemp.dataTemp.spawnerSingleton = this;
            // The system spawner ignores spawnType and always applies the visibility rules.
            forceSpawn = false;
        // Now we invoke depending on the type of spawner, we chose this in the UnitSpawnMenu.
        } else if(spawnType == 0) {
            InvokeRepeating("ZbSendSpawnRequest", 0.1f, Random.Range(0.5f, 1.0f));
            InvokeRepeating("HuSendSpawnRequest", 0.1f, Random.Range(0.5f, 1.0f));
        } else if(spawnType == 1) {
            InvokeRepeating("ZbSendSpawnRequest", 0.1f, Random.Range(0.5f, 1.0f));
        } else if(spawnType == 2) {
            InvokeRepeating("HuSendSpawnRequest", 0.1f, Random.Range(0.5f, 1.0f));
        }
    }

    // Apart from all the client-side logic, the server will handle a loop per spawner to check for things as the players
    // near to this spawner, the ammount of entities alive and if any of this spawners is making unfair for the section he
    // is placed.
    private void ZbSendSpawnRequest () {
        // Unless the wave is active, the game has freezed or the spawner was desactivated there is no need for spawning.
        if(! WaveManager.waveManagerScript.waveStarted || DataTemp.dataTemp.freezing) {
            return;
        }
        if(systemSpawner) {
            // This means that no spawner is allowed here.
            if(RulesMenu.singleton.spawnLoc == 2) {
                return;
            }
        // Now is it a normal spawner, we check for the rule regarding to that here.
        } else if(RulesMenu.singleton.spawnLoc == 1) {
            return;
        }
        if(! isActive) {
            return;
        }
        // Now we start the spawning rules.
        if(NetworkPlayerCtrl.networkCtrl) {
            if(NetworkPlayerCtrl.networkCtrl.isServer) {
                // In this step there won't be any timers running so no future logic after this for spawning.
                if(! GameEnd.endScript.isEnded && DataTemp.dataTemp.allReady) {
                    // If it is an regular spawner made from a beginner or random map maker we still check some spawner rules.
                    if(! forceSpawn) {
                        // We get the number of soldiers near to the spawner with the default overlaphsphere method.
                        soldierGroup = Physics.OverlapSphere(selfTrans.position, 10.0f, 1 << 8);
                        // BTW all the layers are listed in U3D settings.
                        for(int i = 0; i < soldierGroup.Length; i++) {
                            // If any of them can see the spawner we quit and don'tspawn, it is a rule that we added.
                            if(! Physics.Linecast(selfTrans.position + Vector3.up * 2.5f, soldierGroup[i].GetComponent<PlayerState>().shootRayOrigin.position, 1 << 11)) {
                                allowSpawn = false;
                                break;
                            }
                        }
                        // But this is not the only rule, also in case there is anybody nearby in this scope we also don't spawn for more gameplay moments.
                        if(allowSpawn) {
                            // playerID and playerStats must have at least as many entries as
                            // playerPos, because they are read with the same index.
                            for(int i = 0; i < DataTemp.dataTemp.playerPos.Count; i++) {
                                if(! Physics.Linecast(selfTrans.position + Vector3.up * 2.5f, DataTemp.dataTemp.playerPos[i], 1 << 11)) {
                                    // When the ID matches, only a living player blocks the spawn.
                                    // When it doesn't match, the entry blocks the spawn whatever
                                    // its state.
                                    if(DataTemp.dataTemp.playerID[i] == DataTemp.dataTemp.playerStats[i].networkID) {
                                        if(DataTemp.dataTemp.playerStats[i].isAlive) {
                                            allowSpawn = false;
                                            break;
                                        }
                                    // Being too restrictive is also as bad as being too flexible, no we also check for AI.
                                    } else {
                                        allowSpawn = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // If everything fits our rules we proceed with the spawning.
                    if(allowSpawn) {
                        // allowSpawn is a field shared by both request methods. It is reset right
                        // after each attempt so that one blocked attempt doesn't carry over to the
                        // next tick.
                        AISystem.aiSystemSript.aiMain.ZombieSpawnRequest(this);
                    }
                    allowSpawn = true;
                }
            } else {
                // On clients the polling stops for good. While networkCtrl is still null it keeps
                // polling and does nothing.
                CancelInvoke("ZbSendSpawnRequest");
            }
        }
    }

    // We also have a equivalent method for human spawning.
    private void HuSendSpawnRequest () {
        if(! WaveManager.waveManagerScript.waveStarted || DataTemp.dataTemp.freezing) {
            return;
        }
        if(systemSpawner) {
            if(RulesMenu.singleton.spawnLoc == 2) {
                return;
            }
        } else if(RulesMenu.singleton.spawnLoc == 1) {
            return;
        }
        // This part has an extra condition tests to be passed.
        if(! isActive && ! firstSpawner) {
            return;
        }
        if(NetworkPlayerCtrl.networkCtrl) {
            if(NetworkPlayerCtrl.networkCtrl.isServer) {
                if(! GameEnd.endScript.isEnded && DataTemp.dataTemp.allReady) {
                    if(! forceSpawn && ! firstSpawner) {
                        // This part has also an extra rule, that each new human spawn is not allowed to be visible from zombies near to him.
                        zombieGroup = Physics.OverlapSphere(selfTrans.position, 10.0f, 1 << 9);
                        for(int i = 0; i < zombieGroup.Length; i++) {
                            if(! Physics.Linecast(selfTrans.position + Vector3.up * 2.5f, zombieGroup[i].GetComponent<EnemyState>().raycast.position, 1 << 11)) {
                                allowSpawn = false;
                                break;
                            }
                        }
                        if(allowSpawn) {
                            for(int i = 0; i < DataTemp.dataTemp.playerPos.Count; i++) {
                                if(! Physics.Linecast(selfTrans.position + Vector3.up * 2.5f, DataTemp.dataTemp.playerPos[i], 1 << 11)) {
                                   if(DataTemp.dataTemp.playerID[i] == DataTemp.dataTemp.playerStats[i].networkID) {
                                        if(DataTemp.dataTemp.playerStats[i].isAlive) {
                                            allowSpawn = false;
                                            break;
                                        }
                                    } else {
                                        allowSpawn = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if(allowSpawn) {
                        AISystem.aiSystemSript.aiMain.HumanSpawnRequest(this);
                    }
                    allowSpawn = true;
                }
            } else {
                CancelInvoke("HuSendSpawnRequest");
            }
        }
    }

    // After everything is checked in the server we create the spawn whether is a zombie.
    public void ZbReciveSpawnMsg (int spawnAmount) {
        for(int i = 0; i < spawnAmount; i++) {
            // Each zombie rolls its own type, so a batch can mix types.
            ChooseSpawnType(false);
            // In this part we create a zombie with its class selection and start the variables selection that must be syncronized to all players.
            // Most of the logic for this entity to spawn is made in player control, it is placed there due to the fact it is easier to handle with
            // creation and syncronization of entities with spawn and AI functions.
            NetworkPlayerCtrl.networkCtrl.AICreatZbGroup(selfTrans.position, 1, RulesMenu.singleton.zbHp[choosedType],
            RulesMenu.singleton.zbDamage[choosedType], RulesMenu.singleton.zbSpeed[choosedType], RulesMenu.singleton.zbSpecificity[choosedType],
            RulesMenu.singleton.zbReward[choosedType], RulesMenu.singleton.zbStrength[choosedType], RulesMenu.singleton.zbAggression[choosedType],
            Quaternion.identity, NetworkPlayerCtrl.networkCtrl.netId);
        }
    }

    // This method is called if one human spawner dies so it spawns a new zombie.
    public void SpawnInfectedHuman (Vector3 pos, Quaternion rot, NetworkInstanceId _playerNetId, bool _aiControlled) {
        // The infected human is counted as one more zombie before it is created.
        AISystem.aiSystemSript.aiMain.SetZombieTotalAmount = AISystem.aiSystemSript.aiMain.GetZombieTotalAmount + 1;
        ChooseSpawnType(false);
        // In this part we check if the human has an ai, so when the infectedHuman is destroyed, the AI gets the control of the spawned zombie.
        if(_aiControlled) {
            NetworkPlayerCtrl.networkCtrl.AICreatZbGroup(pos, 1, RulesMenu.singleton.zbHp[choosedType],
            RulesMenu.singleton.zbDamage[choosedType], RulesMenu.singleton.zbSpeed[choosedType], RulesMenu.singleton.zbSpecificity[choosedType],
            RulesMenu.singleton.zbReward[choosedType], RulesMenu.singleton.zbStrength[choosedType], RulesMenu.singleton.zbAggression[choosedType],
            rot, _playerNetId);
        // If he has no AI then the previous owner is kept in the zombie so the AI isn't controlling it.
        } else {
            NetworkPlayerCtrl.networkCtrl.AICreatZbGroup(pos, 1, RulesMenu.singleton.zbHp[choosedType],
            RulesMenu.singleton.zbDamage[choosedType], RulesMenu.singleton.zbSpeed[choosedType], RulesMenu.singleton.zbSpecificity[choosedType],
            RulesMenu.singleton.zbReward[choosedType], RulesMenu.singleton.zbStrength[choosedType], 3, rot, _playerNetId);
        }
    }

    // This is the similar process but for humans.
    public void HuReciveSpawnMsg (int spawnAmount) {
        for(int i = 0; i < spawnAmount; i++) {
            ChooseSpawnType(true);
            // The array is reused across spawns. It is cleared so that only the chosen primary
            // weapon is set to 1.
            for(int n = 0; n < weapons.Length; n++) {
                weapons[n] = 0;
            }
            weapons[RulesMenu.singleton.huWeapon[choosedType]] = 1;
            NetworkPlayerCtrl.networkCtrl.AICreatGroup(selfTrans.position, 1, weapons, RulesMenu.singleton.huResistance[choosedType], RulesMenu.singleton.huSpecificity[choosedType],
            WeaponsManager.weaponsManagerScript.weapons[RulesMenu.singleton.huWeaponSec[choosedType]].name, RulesMenu.singleton.huAiBehaviour[choosedType]);
        }
    }

    // This method chooses the spawn probability.
    private void ChooseSpawnType (bool isHu) {
        if(! isHu) {
            for(int i = 0; i < RulesMenu.singleton.zbTypeAmount; i++) {
                choosedType = i;
                if(RulesMenu.singleton.zbAmount[i] > 0) {
                    randomValue = Random.Range(1, 101);
                    if(randomValue <= RulesMenu.singleton.zbSpawnProb[i]) {
                        RulesMenu.singleton.zbAmount[i]--;
                        break;
                    }
                }
                // When every roll has failed, the types are rolled again while one can still win. With
                // none left to win, the last type spawns.
                if(i == RulesMenu.singleton.zbTypeAmount - 1 && CanWinRoll(RulesMenu.singleton.zbAmount, RulesMenu.singleton.zbSpawnProb)) {
                    i = -1;
                }
            }
        } else {
            for(int i = 0; i < RulesMenu.singleton.huTypeAmount; i++) {
                choosedType = i;
                if(RulesMenu.singleton.huAmount[i] > 0) {
                    randomValue = Random.Range(1, 101);
                    if(randomValue <= RulesMenu.singleton.huSpawnProb[i]) {
                        RulesMenu.singleton.huAmount[i]--;
                        break;
                    }
                }
                if(i == RulesMenu.singleton.huTypeAmount - 1 && CanWinRoll(RulesMenu.singleton.huAmount, RulesMenu.singleton.huSpawnProb)) {
                    i = -1;
                }
            }
        }
    }
    
    // True while some type has units left and a chance to be rolled.
    private bool CanWinRoll (int[] amount, int[] spawnProb) {
        for(int i = 0; i < amount.Length; i++) {
            if(amount[i] > 0 && spawnProb[i] > 0) {
                return true;
            }
        }
        return false;
    }

    // This method hides the object if it is the system spawner.
    private void CheckSystemSpawner () {
        // This runs every second until the synced flag arrives, so clients also hide the object.
        // It then stops itself.
        if(systemSpawner) {
            obj.SetActive(false);
            CancelInvoke("CheckSystemSpawner");
        }
    }

    // This method sets the firstspawner variable.
    public bool SetFirstSpawner {
        set {
            firstSpawner = value;
        }
    }

    // Now for boss spawning.
    public void ShowBoss () {
        // Only the server sends the reveal. A call on a client does nothing.
        if(isServer) {
            RpcActiveBossModel();
        }
    }

    // On every client the platform is hidden and the boss model is shown.
    [ClientRpc]
    private void RpcActiveBossModel () {
        obj.SetActive(false);
        bossObj.SetActive(true);
    }
}
