/*
 * Drives evacuation mode (mode 2) through its gate sequence: the defend countdown and its label
 * anchored in the world, the gate falling, the boss spawner advancing, the helicopter arriving,
 * and the final nuke that ends in victory. Other tests cover the localized label, the barrier at
 * difficulty 0, and tearing down all gates at once. Long waits use RunUntil with a time limit, so
 * a sequence that stalls fails instead of hanging.
 */
using UnityEngine;
using Xunit;

public class EvacuationTests : SceneTest {

	[Fact]
	public void GatesFallInTurnUntilTheEvacuationEndsInVictory() {
		Start("--mode", "2");
		Run(2f);
		Assert.Contains("Player/Canvas/BaseUI/GateUI(Clone)/Text: Defend 60s", Screen);
		// Gates stand 150 apart along z starting from the origin, and the evacuation point sits at
		// z 300, raised by 0.1.
		Assert.Equal(Vector3.zero, Child("/ObjectPool/GateOBJ", 0).position);
		Assert.Equal(new Vector3(0f, 0f, 150f), Child("/ObjectPool/GateOBJ", 1).position);
		Assert.Equal(new Vector3(0f, 0.1f, 300f), Child("/ObjectPool/EvacuationPoint", 0).position);
		Transform label = Child("Player/Canvas/BaseUI", 0);
		Assert.Equal(1f, label.GetComponent<CanvasGroup>().alpha);
		// The first label is placed at the screen projection of a point 2 units above the first
		// gate.
		Assert.Equal(Camera.main.WorldToScreenPoint(new Vector3(0f, 2f, 0f)), label.position);
		Spawner spawner = GameObject.Find("Spawner(Clone)").GetComponent<Spawner>();
		Assert.Equal(new Vector3(0f, 0f, -200f), spawner.transform.position);

		RunUntil(60f, () => Screen.Contains("The gate has fallen! Fall back to the next gate!"));
		Assert.Contains("Sound: captured", Screen);
		Run(1.1f);
		Assert.Contains("Defend 120s", Screen);
		// After the first gate falls, the spawner swaps its regular object for the boss and the
		// countdown restarts at 120 seconds.
		Assert.True(spawner.bossObj.activeSelf);
		Assert.False(spawner.obj.activeSelf);
		Assert.Null(GameObject.Find("Helicopter(Clone)"));
		Animator boss = spawner.bossObj.GetComponent<Animator>();
		RunUntil(110f, () => boss.GetBool("Moving"));
		// The boss animator's speed is expected to equal 3 divided by 4.6, to three decimals.
		Assert.Equal(3.0f / 4.6f, boss.GetFloat("Speed"), 3);
		RunUntil(110f, () => !boss.GetBool("Moving"));
		// The spawner halts somewhere between 79.5 and 120.5 units short of z 151, just past the
		// second gate at 150.
		float shortOfGate = 151f - spawner.transform.position.z;
		Assert.InRange(shortOfGate, 79.5f, 120.5f);

		RunUntil(60f, () => GameObject.Find("Helicopter(Clone)"));
		Assert.Equal(new Vector3(0f, 0f, 300f), GameObject.Find("Helicopter(Clone)").transform.position);
		EnemyState zombie = Zombie(new Vector3(0f, 0f, 100f), 100);
		EnemyState invincible = Zombie(new Vector3(0f, 0f, 100f), 100);
		invincible.invincible = true;
		PlayerState player = scene.player.GetComponent<PlayerState>();
		PlayerState soldier = DataTemp.dataTemp.soldierPool.Find(unit => unit != player);
		// The nuke kills the plain zombie and the other soldier, but it spares the invincible
		// zombie and the evacuated player.
		RunUntil(130f, () => scene.endUI.activeSelf);
		Assert.True(GameObject.Find("Player/Canvas/NukeEffectUI"));
		Assert.True(zombie == null);
		Assert.True(invincible);
		Assert.False(soldier.isAlive);
		Assert.True(player.isAlive);
		Assert.True(player.CheckEvacuated);
		Assert.True(GameEnd.endScript.isVictory);
		Assert.Contains("Player/Canvas/Result/Text: Mission Complete", Screen);
	}

	[Fact]
	public void InChineseTheLabelReadsDefendAndHidesBehindTheCamera() {
		Start("--mode", "2", "--language", "1");
		Run(2f);
		Assert.Contains("GateUI(Clone)/Text: 防守 60s", Screen);
		// Turning the camera to the identity rotation leaves the label behind it, so the label's
		// alpha drops to 0.
		Camera.main.transform.rotation = Quaternion.identity;
		Run(0.1f);
		Assert.Equal(0f, Child("Player/Canvas/BaseUI", 0).GetComponent<CanvasGroup>().alpha);
		RunUntil(60f, () => Screen.Contains("Player/Canvas/Attention: 大门已失守！撤退到下一道大门！"));
		Assert.Equal(1f, GameObject.Find("Player/Canvas/Attention").GetComponent<CanvasGroup>().alpha);
		// The attention banner has faded out completely within 4 seconds.
		Run(4f);
		Assert.Equal(0f, GameObject.Find("Player/Canvas/Attention").GetComponent<CanvasGroup>().alpha);
	}

	[Fact]
	public void AtTheLowestDifficultyABarrierStandsAtTheFallenGateOnceAZombieComes() {
		Start("--mode", "2", "--difficulty", "0");
		RunUntil(62f, () => Screen.Contains("The gate has fallen"));
		Run(1f);
		Assert.Null(GameObject.Find("Barrier(Clone)"));
		// A zombie 7 units past the fallen gate at the origin brings up the barrier there within
		// 0.6 s.
		Zombie(new Vector3(0f, 0f, 7f), 100);
		Run(0.6f);
		Assert.Equal(Vector3.zero, GameObject.Find("Barrier(Clone)").transform.position);
	}

	[Fact]
	public void DestroyAllGatesClearsGatesAndSpawner() {
		Start("--mode", "2");
		Run(2f);
		EvacuationManager.singleton.DestroyAllGates();
		// The gates, the spawner and their UI labels are all expected to be gone 1.1 s after the
		// call.
		Run(1.1f);
		Assert.Null(GameObject.Find("Gate(Clone)"));
		Assert.Null(GameObject.Find("Spawner(Clone)"));
		Assert.Null(GameObject.Find("Player/Canvas/BaseUI/GateUI(Clone)"));
	}
}
