using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;

/// <summary>
/// The round's runtime state: flags, the players (entry i of playerPos, playerID and playerStats
/// is the same player) and the pools of units alive.
/// </summary>
public class DataTemp : MonoBehaviour {

	public static DataTemp dataTemp;
	[HideInInspector]
	public bool hasStarted;
	[HideInInspector]
	public bool freezing;
	[HideInInspector]
	public bool allReady;
	[HideInInspector]
	public Spawner spawnerSingleton;
	public List<Vector3> playerPos = new List<Vector3>();
	public List<NetworkInstanceId> playerID = new List<NetworkInstanceId>();
	public List<PlayerState> playerStats = new List<PlayerState>();
	public List<EnemyState> zombiePool = new List<EnemyState>();
	// Players and AI soldiers.
	public List<PlayerState> soldierPool = new List<PlayerState>();
	// Weapon stands placed in the round.
	public List<GameObject> gunStandards = new List<GameObject>();

	void Awake() {
		dataTemp = this;
	}

	/// <summary>
	/// Every zombie and every AI soldier goes; the players stay.
	/// </summary>
	public void RemoveAllUnits() {
		for (int i = 0; i < zombiePool.Count; i++) {
			NetworkServer.Destroy(zombiePool[i].gameObject);
		}
		zombiePool.Clear();
		for (int i = soldierPool.Count - 1; i >= 0; i--) {
			if(!playerStats.Contains(soldierPool[i])) {
				NetworkServer.Destroy(soldierPool[i].gameObject);
				soldierPool.RemoveAt(i);
			}
		}
	}

	public void DestroyAllGunStandard() {
		for (int i = 0; i < gunStandards.Count; i++) {
			if(gunStandards[i]) {
				NetworkServer.Destroy(gunStandards[i]);
			}
		}
		gunStandards.Clear();
	}
}
