/*
 * Keeps one pooled projectile or thrown object in step between server and clients for a single
 * networked spawn. Start polls RecivedCheck every 0.1 s until RpcReciveServerType has supplied a
 * type and start position. Each side then takes an object from the matching pool under
 * /ObjectPool, and the server side also launches it and hands weapon data to its ObjectDestory.
 * Afterwards Update on the server copies the pooled object's transform into posSync and rotSync,
 * and clients ease their copy toward those values. When the pooled object goes inactive, the
 * server destroys this network object a second later and clients stop updating.
 */
using UnityEngine;
using UnityEngine.Networking;

public class ObjectSync : NetworkBehaviour
{
  /// <summary>
  /// Written only by the server in Update and replicated to clients, which move their copy toward
  /// it; its zero default is also what the client Saw branch reads as "nothing received yet".
  /// </summary>
  [SyncVar]
  private Vector3 posSync = Vector3.zero;
  [SyncVar]
  private Quaternion rotSync = Quaternion.identity;

  /// <summary>
  /// Scratch transform the server moves to the thrower's camera pose (cameraPos, cameraRot) so the
  /// camera's forward axis can be turned into a world-space throw direction for the Grenade,
  /// InGrenade and Incendiary types.
  /// </summary>
  public Transform cameraSim;

  [HideInInspector]
  public Vector3 startPos = Vector3.zero;
  /// <summary>
  /// Euler angles applied with Rotate after the rotation is reset to identity; read only by the
  /// Grenade, InGrenade and Incendiary server branches.
  /// </summary>
  [HideInInspector]
  public Vector3 startRot;

  /// <summary>
  /// Must be set on the server instance before the spawn runs, because the grenade branches copy it
  /// and cameraRot onto cameraSim.
  /// </summary>
  [HideInInspector]
  public Vector3 cameraPos;
  [HideInInspector]
  public Quaternion cameraRot;

  public ObjectType objectType;

  /// <summary>
  /// Passed to the spawned ObjectDestory by every server spawn branch except DarkSphere.
  /// </summary>
  [HideInInspector]
  public NetworkInstanceId unitNetID;

  /// <summary>
  /// Launch direction for every type except the three camera-aimed grenades; only its direction
  /// matters because each branch normalizes it, so (0, 3, 4) and (0, 0.6, 0.8) give the same push.
  /// </summary>
  [HideInInspector]
  public Vector3 forceDir = Vector3.zero;

  /// <summary>
  /// The pooled object this component drives; it stays null until RecivedCheck spawns it, which is
  /// why Update waits for haveInital and RpcSyncSawColor depends on the spawn having happened.
  /// </summary>
  private GameObject obj;
  private GameObject effect;

  private Transform objectTrans;

  /// <summary>
  /// Set only by RpcReciveServerType, so both the server and client spawn paths in RecivedCheck
  /// wait for that RPC.
  /// </summary>
  private bool haveRecivedType;

  private int darkSphereDamage = 1;

  /// <summary>
  /// Becomes true once obj and objectTrans are assigned; until then Update returns early instead of
  /// touching a null obj.
  /// </summary>
  private bool haveInital;

  /// <summary>
  /// Once set, Update does nothing more; on the server this also keeps DelayDestroy from being
  /// scheduled again on every later frame.
  /// </summary>
  private bool delayDestroy;

  private void Start()
  {
    // First check after 0.1 s and then every 0.1 s until RecivedCheck cancels itself; the method
    // is named by string here and in CancelInvoke, so renaming it means changing both strings.
    InvokeRepeating("RecivedCheck", .1f, .1f);
  }

  private void Update()
  {
    if (!haveInital)
      return;

    if (delayDestroy)
      return;

    // Server role: publish changes of the pooled object's transform through the SyncVars.
    if (isServer)
    {
      if (obj.activeInHierarchy)
      {
        // Thresholds of 0.1 units and 1 degree keep posSync and rotSync from being marked dirty by
        // tiny movements every frame.
        if (Vector3.Distance(objectTrans.position, posSync) > 0.1f)
          posSync = objectTrans.position;

        if (Quaternion.Angle(objectTrans.rotation, rotSync) > 1.0f)
          rotSync = objectTrans.rotation;
      }
      else
      {
        // The pooled object has gone inactive, which ends this spawn: the flag stops further
        // Updates, and DelayDestroy removes the network object one second later.
        delayDestroy = true;
        Invoke("DelayDestroy", 1f);
      }
    }
    else // client
    {
      if (obj.activeInHierarchy)
      {
        // Within 30 units the client closes a fraction deltaTime * 10 of the gap each frame, about
        // 0.167 at 60 fps, so a 3-unit gap shrinks to roughly 2.5; at 30 units or more it jumps
        // straight to posSync.
        if (Vector3.Distance(objectTrans.position, posSync) < 30f)
          objectTrans.position = Vector3.Lerp(objectTrans.position, posSync, Time.deltaTime * 10f);
        else
          objectTrans.position = posSync;

        // Rotation eases with the same factor and has no snapping case.
        objectTrans.rotation = Quaternion.Lerp(objectTrans.rotation, rotSync, Time.deltaTime * 10f);
      }
      else
      {
        // The client only stops updating; destroying the network object is left to the server's
        // DelayDestroy.
        delayDestroy = true;
      }
    }
  }

  /// <summary>
  /// Does nothing until haveRecivedType is true, then runs the one spawn branch chosen by
  /// objectType and stops the polling. Server branches place, release and push the object; client
  /// branches only place it, since later motion arrives through posSync and rotSync. Each branch
  /// finds its pool by absolute hierarchy path, so a missing pool object or one without ObjectPool
  /// makes this throw.
  /// </summary>
  private void RecivedCheck()
  {
    if (haveRecivedType)
    {
      if (isServer)
      {
        if (objectType == ObjectType.Grenade)
        {
          // GetObject returns a pooled instance, which is reactivated and repositioned here rather
          // than newly created.
          obj = GameObject.Find("/ObjectPool/Grenade").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.transform.rotation = Quaternion.identity;
          // Resetting to identity first makes startRot an absolute orientation, not an offset on
          // whatever rotation the pooled object kept from its last use.
          obj.transform.Rotate(startRot);
          // Turning off isKinematic lets the Rigidbody respond to the AddForce calls below and to
          // physics.
          obj.GetComponent<Rigidbody>().isKinematic = false;

          // Marks this copy as the server's and gives ObjectDestory the id and a reference back to
          // this component.
          obj.GetComponent<ObjectDestory>().isServer = true;
          obj.GetComponent<ObjectDestory>().unitNetID = unitNetID;
          obj.GetComponent<ObjectDestory>().objectSync = this;

          // Rebuilding the camera pose lets TransformDirection(Vector3.forward) give the world
          // direction the camera faced.
          cameraSim.position = cameraPos;
          cameraSim.rotation = cameraRot;
          // eulerAngles.x lies in 0 to 360, so 0 to 60 means pitched down by up to 60 degrees; the
          // force drops 10 per degree, e.g. 30 gives 800 - 300 = 500 and 60 gives 200.
          if (cameraSim.eulerAngles.x >= 0 && cameraSim.eulerAngles.x <= 60)
            obj.GetComponent<Rigidbody>().AddForce(cameraSim.TransformDirection(Vector3.forward) * (800 - cameraSim.eulerAngles.x * 10));
          else
          {
            // Any other pitch, such as 330 (30 degrees upward) or 75 (steeply down), gets the full
            // 800 forward plus a fixed 100 upward.
            obj.GetComponent<Rigidbody>().AddForce(cameraSim.TransformDirection(Vector3.forward) * 800);
            obj.GetComponent<Rigidbody>().AddForce(Vector3.up * 100);
          }
        }
        else if (objectType == ObjectType.InGrenade)
        {
          // Same setup and force rule as the Grenade branch; only the pool path differs, and it
          // must match the hierarchy name exactly as written.
          obj = GameObject.Find("/ObjectPool/lnGrenade").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.transform.rotation = Quaternion.identity;
          obj.transform.Rotate(startRot);
          obj.GetComponent<Rigidbody>().isKinematic = false;

          obj.GetComponent<ObjectDestory>().isServer = true;
          obj.GetComponent<ObjectDestory>().unitNetID = unitNetID;
          obj.GetComponent<ObjectDestory>().objectSync = this;

          cameraSim.position = cameraPos;
          cameraSim.rotation = cameraRot;
          if (cameraSim.eulerAngles.x >= 0 && cameraSim.eulerAngles.x <= 60)
            obj.GetComponent<Rigidbody>().AddForce(cameraSim.TransformDirection(Vector3.forward) * (800 - cameraSim.eulerAngles.x * 10));
          else
          {
            obj.GetComponent<Rigidbody>().AddForce(cameraSim.TransformDirection(Vector3.forward) * 800);
            obj.GetComponent<Rigidbody>().AddForce(Vector3.up * 100);
          }
        }
        else if (objectType == ObjectType.Incendiary)
        {
          obj = GameObject.Find("/ObjectPool/IncendiaryGrenade").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.transform.rotation = Quaternion.identity;
          obj.transform.Rotate(startRot);
          obj.GetComponent<Rigidbody>().isKinematic = false;

          obj.GetComponent<ObjectDestory>().isServer = true;
          obj.GetComponent<ObjectDestory>().unitNetID = unitNetID;
          obj.GetComponent<ObjectDestory>().objectSync = this;

          cameraSim.position = cameraPos;
          cameraSim.rotation = cameraRot;
          if (cameraSim.eulerAngles.x >= 0 && cameraSim.eulerAngles.x <= 60)
            obj.GetComponent<Rigidbody>().AddForce(cameraSim.TransformDirection(Vector3.forward) * (800 - cameraSim.eulerAngles.x * 10));
          else
          {
            obj.GetComponent<Rigidbody>().AddForce(cameraSim.TransformDirection(Vector3.forward) * 800);
            obj.GetComponent<Rigidbody>().AddForce(Vector3.up * 100);
          }
        }
        else if (objectType == ObjectType.Plasma)
        {
          // From here on the direction comes from forceDir rather than the camera, and the pooled
          // object's rotation is left as it was, except in the PushBall and Saw branches.
          obj = GameObject.Find("/ObjectPool/Plasma").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<Rigidbody>().isKinematic = false;

          obj.GetComponent<ObjectDestory>().isServer = true;
          obj.GetComponent<ObjectDestory>().unitNetID = unitNetID;
          obj.GetComponent<ObjectDestory>().objectSync = this;

          // Passes the values stored by SendWeaponInfo, which are damage 1 with no knockback or
          // stun if it was not called before this spawn.
          obj.GetComponent<ObjectDestory>().SendWeaponInfo(weaponDamage, weaponKnockback, weaponStun);

          // Normalizing writes the unit vector back into forceDir, so the force below has
          // magnitude 1500 whatever length was supplied; a zero forceDir stays zero and the object
          // gets no push.
          forceDir = forceDir.normalized;
          obj.GetComponent<Rigidbody>().AddForce(forceDir * 1500);
        }
        else if (objectType == ObjectType.DarkSphere)
        {
          obj = GameObject.Find("/ObjectPool/DarkSphere").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<Rigidbody>().isKinematic = false;

          obj.GetComponent<ObjectDestory>().isServer = true;
          obj.GetComponent<ObjectDestory>().objectSync = this;
          // DarkSphere gets the value from SendDarkSphereDamage (default 1) instead of weapon info
          // and unitNetID.
          obj.GetComponent<ObjectDestory>().darkSphereDamage = darkSphereDamage;

          forceDir = forceDir.normalized;
          obj.GetComponent<Rigidbody>().AddForce(forceDir * 800);

        }
        else if (objectType == ObjectType.Flame)
        {
          obj = GameObject.Find("/ObjectPool/Flame").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<Rigidbody>().isKinematic = false;

          obj.GetComponent<ObjectDestory>().isServer = true;
          obj.GetComponent<ObjectDestory>().unitNetID = unitNetID;
          obj.GetComponent<ObjectDestory>().objectSync = this;

          obj.GetComponent<ObjectDestory>().SendWeaponInfo(weaponDamage, weaponKnockback, weaponStun);

          forceDir = forceDir.normalized;
          obj.GetComponent<Rigidbody>().AddForce(forceDir * 500);
        }
        else if (objectType == ObjectType.M79Grenade)
        {
          obj = GameObject.Find("/ObjectPool/M79Grenade").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<Rigidbody>().isKinematic = false;

          obj.GetComponent<ObjectDestory>().isServer = true;
          obj.GetComponent<ObjectDestory>().unitNetID = unitNetID;
          obj.GetComponent<ObjectDestory>().objectSync = this;

          obj.GetComponent<ObjectDestory>().SendWeaponInfo(weaponDamage, weaponKnockback, weaponStun);

          forceDir = forceDir.normalized;
          obj.GetComponent<Rigidbody>().AddForce(forceDir * 2000);
        }
        else if (objectType == ObjectType.Rocket)
        {
          obj = GameObject.Find("/ObjectPool/Rocket").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<Rigidbody>().isKinematic = false;

          obj.GetComponent<ObjectDestory>().isServer = true;
          obj.GetComponent<ObjectDestory>().unitNetID = unitNetID;
          obj.GetComponent<ObjectDestory>().objectSync = this;

          obj.GetComponent<ObjectDestory>().SendWeaponInfo(weaponDamage, weaponKnockback, weaponStun);

          forceDir = forceDir.normalized;
          obj.GetComponent<Rigidbody>().AddForce(forceDir * 2500);
        }
        else if (objectType == ObjectType.Mine)
        {
          obj = GameObject.Find("/ObjectPool/ProximityMine").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<Rigidbody>().isKinematic = false;

          obj.GetComponent<ObjectDestory>().isServer = true;
          obj.GetComponent<ObjectDestory>().unitNetID = unitNetID;
          obj.GetComponent<ObjectDestory>().objectSync = this;

          obj.GetComponent<ObjectDestory>().SendWeaponInfo(weaponDamage, weaponKnockback, weaponStun);

          forceDir = forceDir.normalized;
          obj.GetComponent<Rigidbody>().AddForce(forceDir * 2000);
        }
        else if (objectType == ObjectType.MedicGrenade)
        {
          obj = GameObject.Find("/ObjectPool/MedicGrenade").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<Rigidbody>().isKinematic = false;

          obj.GetComponent<ObjectDestory>().isServer = true;
          obj.GetComponent<ObjectDestory>().unitNetID = unitNetID;
          obj.GetComponent<ObjectDestory>().objectSync = this;

          obj.GetComponent<ObjectDestory>().SendWeaponInfo(weaponDamage, weaponKnockback, weaponStun);

          forceDir = forceDir.normalized;
          obj.GetComponent<Rigidbody>().AddForce(forceDir * 2000);
        }
        else if (objectType == ObjectType.BlackHole)
        {
          obj = GameObject.Find("/ObjectPool/BlackHoleBall").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<Rigidbody>().isKinematic = false;

          obj.GetComponent<ObjectDestory>().isServer = true;
          obj.GetComponent<ObjectDestory>().unitNetID = unitNetID;
          obj.GetComponent<ObjectDestory>().objectSync = this;

          obj.GetComponent<ObjectDestory>().SendWeaponInfo(weaponDamage, weaponKnockback, weaponStun);

          forceDir = forceDir.normalized;

          obj.GetComponent<Rigidbody>().AddForce(forceDir * 400);
        }
        else if (objectType == ObjectType.FireBall)
        {
          obj = GameObject.Find("/ObjectPool/FireBall").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<Rigidbody>().isKinematic = false;

          obj.GetComponent<ObjectDestory>().isServer = true;
          obj.GetComponent<ObjectDestory>().unitNetID = unitNetID;
          obj.GetComponent<ObjectDestory>().objectSync = this;

          obj.GetComponent<ObjectDestory>().SendWeaponInfo(weaponDamage, weaponKnockback, weaponStun);

          forceDir = forceDir.normalized;

          obj.GetComponent<Rigidbody>().AddForce(forceDir * 2000);
        }
        else if (objectType == ObjectType.PushBall)
        {
          obj = GameObject.Find("/ObjectPool/PushBall").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<Rigidbody>().isKinematic = false;

          obj.GetComponent<ObjectDestory>().isServer = true;
          obj.GetComponent<ObjectDestory>().unitNetID = unitNetID;
          obj.GetComponent<ObjectDestory>().objectSync = this;

          obj.GetComponent<ObjectDestory>().SendWeaponInfo(weaponDamage, weaponKnockback, weaponStun);

          forceDir = forceDir.normalized;

          // Turns the object's forward axis along the launch direction before it starts moving.
          objectTrans.rotation = Quaternion.FromToRotation(Vector3.forward, forceDir);

          obj.GetComponent<Rigidbody>().AddForce(forceDir * 1000);
        }
        else if (objectType == ObjectType.Saw)
        {
          obj = GameObject.Find("/ObjectPool/Saw").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<Rigidbody>().isKinematic = false;

          obj.GetComponent<ObjectDestory>().isServer = true;
          obj.GetComponent<ObjectDestory>().unitNetID = unitNetID;
          obj.GetComponent<ObjectDestory>().objectSync = this;

          obj.GetComponent<ObjectDestory>().SendWeaponInfo(weaponDamage, weaponKnockback, weaponStun);

          forceDir = forceDir.normalized;

          objectTrans.rotation = Quaternion.FromToRotation(Vector3.forward, forceDir);
          // Keeps only pitch and yaw from FromToRotation and zeroes the roll; the client saw later
          // copies this orientation through rotSync.
          objectTrans.rotation = Quaternion.Euler(objectTrans.rotation.eulerAngles.x, objectTrans.rotation.eulerAngles.y, 0);

          obj.GetComponent<Rigidbody>().AddForce(forceDir * 500);
        }
      }
      else
      {
        // Client role: only fetch and place the local copy; no Rigidbody change or force is
        // applied, and Update drives it toward posSync from then on.
        if (objectType == ObjectType.Grenade)
        {
          obj = GameObject.Find("/ObjectPool/Grenade").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<ObjectDestory>().objectSync = this;
        }
        else if (objectType == ObjectType.InGrenade)
        {
          obj = GameObject.Find("/ObjectPool/lnGrenade").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<ObjectDestory>().objectSync = this;
        }
        else if (objectType == ObjectType.Incendiary)
        {
          obj = GameObject.Find("/ObjectPool/IncendiaryGrenade").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<ObjectDestory>().objectSync = this;
        }
        else if (objectType == ObjectType.Plasma)
        {
          obj = GameObject.Find("/ObjectPool/Plasma").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<ObjectDestory>().objectSync = this;
        }
        else if (objectType == ObjectType.DarkSphere)
        {
          obj = GameObject.Find("/ObjectPool/DarkSphere").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<ObjectDestory>().objectSync = this;
        }
        else if (objectType == ObjectType.Flame)
        {
          obj = GameObject.Find("/ObjectPool/Flame").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<ObjectDestory>().objectSync = this;
        }
        else if (objectType == ObjectType.M79Grenade)
        {
          obj = GameObject.Find("/ObjectPool/M79Grenade").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<ObjectDestory>().objectSync = this;
        }
        else if (objectType == ObjectType.Rocket)
        {
          obj = GameObject.Find("/ObjectPool/Rocket").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<ObjectDestory>().objectSync = this;
        }
        else if (objectType == ObjectType.Mine)
        {
          obj = GameObject.Find("/ObjectPool/ProximityMine").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<ObjectDestory>().objectSync = this;
        }
        else if (objectType == ObjectType.MedicGrenade)
        {
          obj = GameObject.Find("/ObjectPool/MedicGrenade").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<ObjectDestory>().objectSync = this;
        }
        else if (objectType == ObjectType.BlackHole)
        {
          obj = GameObject.Find("/ObjectPool/BlackHoleBall").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<ObjectDestory>().objectSync = this;
        }
        else if (objectType == ObjectType.FireBall)
        {
          obj = GameObject.Find("/ObjectPool/FireBall").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<ObjectDestory>().objectSync = this;
        }
        else if (objectType == ObjectType.PushBall)
        {
          obj = GameObject.Find("/ObjectPool/PushBall").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.GetComponent<ObjectDestory>().objectSync = this;
        }
        else if (objectType == ObjectType.Saw)
        {
          // The client saw waits until the server's first position write has arrived, which is no
          // earlier than its first rotation write; a saw fired level keeps the identity. Returning
          // here skips haveInital and CancelInvoke, so the check retries 0.1 s later.
          if (posSync == Vector3.zero)
            return;

          obj = GameObject.Find("/ObjectPool/Saw").GetComponent<ObjectPool>().GetObject();
          obj.SetActive(true);
          objectTrans = obj.transform;
          obj.transform.position = startPos;
          obj.transform.rotation = rotSync;
          obj.GetComponent<ObjectDestory>().objectSync = this;
        }
      }
      // Every ObjectType value has a branch on both sides, so obj is set by the time this runs,
      // except when the client Saw branch returned early above.
      haveInital = true;
      // Ends the polling started in Start, so the spawn happens once per network object.
      CancelInvoke("RecivedCheck");
    }
  }

  /// <summary>
  /// Runs on clients, and a host returns at once because it is also the server. The named effect is
  /// fetched from /ObjectPool and moved to pos before activation, so it is not activated at its
  /// previous pooled position. When willDestroy is true the local copy is hidden, and Update then
  /// sets delayDestroy on this client.
  /// </summary>
  [ClientRpc]
  public void RpcCreatEffect(string effectName, Vector3 pos, bool willDestroy, bool hasForce)
  {
    if (isServer)
      return;

    effect = GameObject.Find("/ObjectPool/" + effectName).GetComponent<ObjectPool>().GetObject();
    effect.transform.position = pos;
    effect.SetActive(true);

    if (willDestroy)
    {
      // obj is still null if this RPC arrives before RecivedCheck has spawned the client copy; the
      // check skips hiding it in that case.
      if (obj)
      {
        // The local ObjectDestory is marked non-server before the copy is deactivated.
        obj.GetComponent<ObjectDestory>().isServer = false;
        obj.SetActive(false);
      }
    }
  }

  /// <summary>
  /// Overwrites objectType and startPos with the server's values and raises the flag RecivedCheck
  /// polls for, so the spawn follows within about 0.1 s.
  /// </summary>
  [ClientRpc]
  public void RpcReciveServerType(ObjectType objectType, Vector3 position)
  {
    this.objectType = objectType;
    this.startPos = position;
    haveRecivedType = true;
  }

  /// <summary>
  /// Scheduled once by the server's Update one second after the pooled object went inactive;
  /// NetworkServer.Destroy removes this network object on the server and its clients, while the
  /// pooled object itself is not destroyed here.
  /// </summary>
  private void DelayDestroy()
  {
    NetworkServer.Destroy(gameObject);
  }

  /// <summary>
  /// Only the DarkSphere server branch reads this value, and only at spawn, so it has to be set
  /// before RecivedCheck spawns the object.
  /// </summary>
  public void SendDarkSphereDamage(int damage)
  {
    darkSphereDamage = damage;
  }

  private float weaponDamage = 1;
  private float weaponKnockback;
  private float weaponStun;

  /// <summary>
  /// Stores values that the server spawn branches pass to ObjectDestory.SendWeaponInfo; a call
  /// after the spawn does not reach the object already launched.
  /// </summary>
  public void SendWeaponInfo(float damage, float knockBack, float stun)
  {
    weaponDamage = damage;
    weaponKnockback = knockBack;
    weaponStun = stun;
  }

  /// <summary>
  /// Each value selects a spawn branch in RecivedCheck and, through it, a pool name under
  /// /ObjectPool; the value reaches clients as an argument of RpcReciveServerType.
  /// </summary>
  public enum ObjectType
  { Grenade, InGrenade, Plasma, DarkSphere, Incendiary, Flame, M79Grenade, Rocket, Mine, MedicGrenade, BlackHole, FireBall, PushBall, Saw, }

  /// <summary>
  /// Forwards the saw's color state to the local ObjectDestory; obj must already be set, so this
  /// relies on RecivedCheck having spawned the copy first.
  /// </summary>
  [ClientRpc]
  public void RpcSyncSawColor(bool _isSawRed)
  {
    obj.GetComponent<ObjectDestory>().SetSawVortexColor(_isSawRed);
  }
}
