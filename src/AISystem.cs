using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The AI's side of the round: aiMain answers the spawners' requests from the applied rules and
/// keeps the system spawner.
/// </summary>
public class AISystem : MonoBehaviour {

	public static AISystem aiSystemSript;
	// Created at this object's position.
	public GameObject systemSpawner;
	[HideInInspector]
	public AIMain aiMain;

	void Awake() {
		aiSystemSript = this;
		aiMain = new AIMain(this);
	}

	public class AIMain {
		AISystem aiSystem;
		GameObject systemSpawnerObj;
		// The zombies and humans of the round so far.
		int zombieTotalAmount;
		int humanTotalAmount;
		float roundStartTime;
		float lastZombieSpawn = float.MinValue;
		float lastHumanSpawn = float.MinValue;

		public AIMain(AISystem _aiSystem) {
			aiSystem = _aiSystem;
		}

		public int GetZombieTotalAmount {
			get {
				return zombieTotalAmount;
			}
		}

		public int SetZombieTotalAmount {
			set {
				zombieTotalAmount = value;
			}
		}

		public void ResetRound() {
			zombieTotalAmount = 0;
			humanTotalAmount = 0;
			roundStartTime = Time.time;
			lastZombieSpawn = float.MinValue;
			lastHumanSpawn = float.MinValue;
		}

		public void ZombieSpawnRequest(Spawner spawner) {
			RulesMenu rules = RulesMenu.singleton;
			int amount = SpawnAmount(rules.zbStartTime, rules.zbSpawnRate, ref lastZombieSpawn, rules.zbAmountPerWave, rules.zbTotalAmount - zombieTotalAmount);
			if(amount > 0) {
				zombieTotalAmount = zombieTotalAmount + amount;
				spawner.ZbReciveSpawnMsg(amount);
			}
		}

		public void HumanSpawnRequest(Spawner spawner) {
			RulesMenu rules = RulesMenu.singleton;
			int amount = SpawnAmount(rules.huStartTime, rules.huSpawnRate, ref lastHumanSpawn, rules.huAmountPerWave, rules.huTotalAmount - humanTotalAmount);
			if(amount > 0) {
				humanTotalAmount = humanTotalAmount + amount;
				spawner.HuReciveSpawnMsg(amount);
			}
		}

		/// <summary>
		/// From startTime seconds into the round, once every spawnRate seconds: a wave's amount,
		/// within what is left of the round's total and of the units that may be alive at once.
		/// </summary>
		int SpawnAmount(int startTime, int spawnRate, ref float lastSpawn, int amountPerWave, int remaining) {
			if(Time.time - roundStartTime < startTime || Time.time - lastSpawn < spawnRate) {
				return 0;
			}
			// The soldier pool holds the players too, and they are no units.
			int unitsAlive = DataTemp.dataTemp.zombiePool.Count + DataTemp.dataTemp.soldierPool.Count - DataTemp.dataTemp.playerStats.Count;
			int amount = System.Math.Min(amountPerWave, System.Math.Min(remaining, RulesMenu.singleton.maxUnitsAmount - unitsAlive));
			if(amount > 0) {
				lastSpawn = Time.time;
			}
			return amount;
		}

		/// <summary>
		/// Server only. true creates the system spawner in place of any other; false removes it.
		/// </summary>
		public void ResetSystemSpawner(bool create) {
			if(systemSpawnerObj) {
				NetworkServer.Destroy(systemSpawnerObj);
			}
			if(create) {
				systemSpawnerObj = Instantiate(aiSystem.systemSpawner, aiSystem.transform.position, Quaternion.identity);
				NetworkServer.Spawn(systemSpawnerObj);
				systemSpawnerObj.GetComponent<Spawner>().InitalizeSpawn(true);
				systemSpawnerObj.GetComponent<Spawner>().isActive = true;
			}
		}
	}
}
