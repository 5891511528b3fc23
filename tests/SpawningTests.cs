/*
 * Checks how spawners turn the rules into units. Zombies and humans are drawn by type from the
 * amounts and probabilities, up to the unit cap. Spawn-location and line-of-sight checks can block
 * spawning, and force spawn bypasses them. Infection turns a dying soldier into a zombie, and a
 * client spawner follows its synced position. Most tests use mode 0, whose system spawner sits at
 * the AI system's position, and Zombies counts the shared zombie pool.
 */
using UnityEngine;
using Xunit;

public class SpawningTests : SceneTest {

	RulesMenu rules {
		get { return RulesMenu.singleton; }
	}

	static int Zombies {
		get { return DataTemp.dataTemp.zombiePool.Count; }
	}

	[Fact]
	public void TheSystemSpawnerSpawnsZombiesByTypeUpToTheUnitsAllowed() {
		Start("--mode", "0");
		Run(1f);
		rules.zbAmount = new int[] { 0, 0, 3, 0, 0 };
		// A failed roll is rolled again while a type has some left; then the last type spawns.
		rules.zbSpawnProb = new int[] { 0, 0, 5, 0, 0 };
		// With only 3 of type 2 left, the first three spawns are type 2 and the following ones
		// come from type 4, the last type.
		RunUntil(30f, () => Zombies >= 5);
		for (int i = 0; i < 5; i++) {
			EnemyState zombie = DataTemp.dataTemp.zombiePool[i];
			Assert.Equal(rules.zbHp[i < 3 ? 2 : 4], zombie.hp);
			Assert.Equal(rules.zbReward[i < 3 ? 2 : 4], zombie.reward);
			Assert.Equal(AISystem.aiSystemSript.transform.position, zombie.transform.position);
		}
		// Each spawn uses up one of its type's amount.
		Assert.Equal(0, rules.zbAmount[2]);
		Run(60f);
		// Given a minute, spawning stops at the unit cap.
		Assert.Equal(rules.maxUnitsAmount, Zombies);
	}

	[Fact]
	public void HumansSpawnWithTheirTypesWeapons() {
		Start("--mode", "0");
		Run(1f);
		// A late zombie start keeps zombies out while humans of type 1 spawn.
		rules.zbStartTime = 1000;
		rules.huStartTime = 0;
		rules.huAmount = new int[] { 0, 2, 0, 0, 0 };
		rules.huSpawnProb = new int[] { 0, 5, 0, 0, 0 };
		RunUntil(10f, () => DataTemp.dataTemp.soldierPool.Count > 1);
		Assert.Equal(0, rules.huAmount[1]);
		// Index 0 of the soldier pool is the player, so index 1 is the first soldier spawned.
		PlayerState soldier = DataTemp.dataTemp.soldierPool[1];
		Assert.Equal(1, soldier.weapons[rules.huWeapon[1]]);
		// Only the type's weapon slot is set to 1, and the secondary weapon is stored by its name.
		Assert.Single(System.Array.FindAll(soldier.weapons, weapon => weapon == 1));
		Assert.Equal(WeaponsManager.weaponsManagerScript.weapons[rules.huWeaponSec[1]].name, soldier.secondaryWeapon);
		Assert.Equal(rules.huResistance[1], soldier.resistance);
	}

	[Fact]
	public void NoSpawnWhereTheRulesOrAnOnlookerForbidIt() {
		Start("--mode", "0");
		Run(12f);
		Assert.NotEqual(0, Zombies);
		// The system spawner does not spawn with spawn location 2.
		DataTemp.dataTemp.RemoveAllUnits();
		rules.spawnLoc = 2;
		Run(5f);
		Assert.Equal(0, Zombies);
		rules.spawnLoc = 0;
		// The player sees the spawner once the wall is gone.
		GameObject.Find("Wall").SetActive(false);
		Run(5f);
		// A spawner the player can see spawns nothing.
		Assert.Equal(0, Zombies);
		// A force spawn spawner skips the checks.
		UnitSpawnMenu.unitSpawnMenuScript.forceSpawn = true;
		Spawner spawner = Object.Instantiate(AISystem.aiSystemSript.systemSpawner, new Vector3(0f, 0f, -100f), Quaternion.identity).GetComponent<Spawner>();
		spawner.InitalizeSpawn(false);
		spawner.isActive = true;
		Run(5f);
		Assert.NotEqual(0, Zombies);
		// Force-spawned zombies appear at the new spawner's own position.
		Assert.Equal(spawner.transform.position, DataTemp.dataTemp.zombiePool[0].transform.position);
		Assert.True(spawner.obj.activeSelf);
	}

	[Fact]
	public void ASoldierInSightNearTheSpawnerStopsZombies() {
		Start("--mode", "0");
		Run(1f);
		// A single knife soldier 5 units from the spawner keeps the zombie count at zero for 15
		// seconds.
		NetworkPlayerCtrl.networkCtrl.AICreatGroup(AISystem.aiSystemSript.transform.position + new Vector3(5f, 0f, 0f), 1, new int[23], 0f, 0, "Knife", 0);
		Run(15f);
		Assert.Equal(0, Zombies);
	}

	[Fact]
	public void ADyingInfectedHumanComesBackAsAZombie() {
		Start("--mode", "0");
		Run(1f);
		rules.infection = true;
		rules.zbStartTime = 1000;
		NetworkPlayerCtrl.networkCtrl.AICreatGroup(new Vector3(50f, 0f, 0f), 1, new int[23], 0.5f, 0, "Knife", 0);
		PlayerState soldier = DataTemp.dataTemp.soldierPool[1];
		Run(0.1f);
		soldier.Damaged(150f);
		// 150 damage does not kill the infected soldier, but another 100 does.
		Assert.True(soldier.isAlive);
		soldier.Damaged(100f);
		Assert.False(soldier.isAlive);
		Assert.Equal(1, Zombies);
		Assert.Equal(1, AISystem.aiSystemSript.aiMain.GetZombieTotalAmount);
		// The zombie rises where the soldier stood, is owned by the soldier's network id, and
		// counts toward the AI total.
		Assert.Equal(new Vector3(50f, 0f, 0f), DataTemp.dataTemp.zombiePool[0].transform.position);
		Assert.Equal(soldier.netId, DataTemp.dataTemp.zombiePool[0].owner);
		Run(0.1f);
		// The dead soldier's object is destroyed within 0.1 s.
		Assert.True(soldier == null);
	}

	[Fact]
	public void AClientSpawnerFollowsTheSyncedPosition() {
		Start("--client", "--mode", "4");
		Spawner spawner = Object.Instantiate(AISystem.aiSystemSript.systemSpawner, Vector3.zero, Quaternion.identity).GetComponent<Spawner>();
		Run(0.1f);
		spawner.spawnerPos = new Vector3(5f, 0f, 0f);
		Run(0.02f);
		// One 0.02 s step covers a fifth of the gap, moving from 0 to 1 toward 5, while the far
		// jump to 50 is taken at once.
		Assert.Equal(1f, spawner.transform.position.x, 3);
		spawner.spawnerPos = new Vector3(50f, 0f, 0f);
		Run(0.02f);
		Assert.Equal(50f, spawner.transform.position.x, 3);
		spawner.ShowBoss();
		// On a client, ShowBoss leaves the boss object inactive.
		Assert.False(spawner.bossObj.activeSelf);
	}
}
