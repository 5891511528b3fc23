using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// A soldier, player or AI: health, evacuation and death.
/// </summary>
public class PlayerState : NetworkBehaviour {

	// Where this soldier's shots and sight start.
	public Transform shootRayOrigin;
	public float health = 100f;
	[HideInInspector]
	public bool isAlive = true;
	// Takes its share off the damage, e.g. 0.3 takes 30%.
	[HideInInspector]
	public float resistance;
	[HideInInspector]
	public byte specificity;
	[HideInInspector]
	public byte aiBehaviour;
	// The primary weapon's index is marked with 1.
	[HideInInspector]
	public int[] weapons;
	[HideInInspector]
	public string secondaryWeapon;
	bool evacuated;

	public NetworkInstanceId networkID {
		get {
			return netId;
		}
	}

	public bool CheckEvacuated {
		get {
			return evacuated;
		}
	}

	public void SetEvacuated() {
		evacuated = true;
	}

	public void Damaged(float amount) {
		if(!isAlive) {
			return;
		}
		health = health - amount * (1f - resistance);
		if(health <= 0f) {
			Die();
		}
	}

	/// <summary>
	/// With infection on, the soldier comes back as a zombie. With HuWipedOut, the round is lost
	/// once no soldier is left alive.
	/// </summary>
	void Die() {
		isAlive = false;
		bool aiControlled = !DataTemp.dataTemp.playerStats.Contains(this);
		if(GetComponent<NetworkPlayerCtrl>() == NetworkPlayerCtrl.networkCtrl) {
			GameEnd.endScript.deadTimes = GameEnd.endScript.deadTimes + 1;
		}
		if(RulesMenu.singleton.infection && DataTemp.dataTemp.spawnerSingleton) {
			DataTemp.dataTemp.spawnerSingleton.SpawnInfectedHuman(transform.position, transform.rotation, netId, aiControlled);
		}
		if(aiControlled) {
			DataTemp.dataTemp.soldierPool.Remove(this);
			NetworkServer.Destroy(gameObject);
		}
		if(WaveManager.waveManagerScript.waveStarted && RulesMenu.singleton.defeatTrigger.Contains(RulesMenu.DefeatT.HuWipedOut)
			&& !DataTemp.dataTemp.soldierPool.Exists(soldier => soldier.isAlive)) {
			NetworkPlayerCtrl.networkCtrl.RpcSyncWaveCompleteUI(0);
		}
	}
}
