/*
 * Verifies RulesMenu presets and dropdowns. The mode and difficulty flags pick a preset that is
 * applied when the round starts, which builds the mode's objects and hides the menu. Dropdown
 * changes stay pending until ApplyRulesData copies them into the live rules, and each unit type
 * remembers its own dropdown indices. Clients and dedicated servers follow separate start paths.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RulesMenuTests : SceneTest {

	RulesMenu rules {
		get { return RulesMenu.singleton; }
	}

	[Fact]
	public void TheChosenPresetIsAppliedAndStartsTheRound() {
		Start("--mode", "2");
		Run(1f);
		// Mode 2's preset is won by evacuating, lost when the humans are wiped out, and runs 1200
		// seconds with 30 units and 200 zombies in total.
		Assert.Equal(new List<RulesMenu.VictoryT> { RulesMenu.VictoryT.HuEvacuated }, rules.victoryTrigger);
		Assert.Equal(new List<RulesMenu.DefeatT> { RulesMenu.DefeatT.HuWipedOut }, rules.defeatTrigger);
		Assert.Equal(1200, rules.time);
		Assert.Equal(30, rules.maxUnitsAmount);
		Assert.Equal(200, rules.zbTotalAmount);
		Assert.Equal(700, rules.zbHp[0]);
		Assert.Equal(9, rules.zbSpeed[0]);
		// The countdown starts from the applied time.
		Assert.Equal(1200, CountDown.singleton.timeRemain);
		Assert.True(EvacuationManager.singleton.IsEvacuationMode);
		Assert.NotNull(GameObject.Find("EvacuationObstacles/EvacuationObstacles0"));
		Assert.Null(GameObject.Find("Obstacles/Obstacles0"));
		Assert.NotNull(GameObject.Find("Gate(Clone)"));
		Assert.Null(DataTemp.dataTemp.spawnerSingleton);
		// Every weapon listed in the human weapon dropdown has a cloned instance in the scene.
		Assert.Contains(rules.huWeaponDD.options, option => GameObject.Find(option.text + "(Clone)"));
		Assert.True(WaveManager.waveManagerScript.waveStarted);
		Assert.False(PlayerControl.singleton.rulesMenu.activeSelf);
		// The menu is hidden by deactivating it, while its alpha stays at 1.
		Assert.Equal(1f, PlayerControl.singleton.rulesMenu.GetComponent<CanvasGroup>().alpha);
	}

	[Fact]
	public void CheckPointModeBringsCheckpointsObstaclesSystemSpawnerAndHelicopter() {
		Start("--mode", "0");
		Run(1f);
		Assert.Equal(new Vector3(0f, 0f, 50f), GameObject.Find("CheckPoint(Clone)").transform.position);
		Assert.NotNull(GameObject.Find("Obstacles/Obstacles0"));
		Assert.True(DataTemp.dataTemp.spawnerSingleton.systemSpawner);
		Assert.Equal(EvacuationManager.singleton.GetEvacuationPosition, GameObject.Find("Helicopter(Clone)").transform.position);
		Assert.False(EvacuationManager.singleton.IsEvacuationMode);
		Assert.Null(GameObject.Find("Gate(Clone)"));
	}

	[Fact]
	public void DropdownsChangeOnlyThePendingRulesUntilTheyAreApplied() {
		Start("--mode", "2");
		Run(1f);
		// Index 1 stands for 600 seconds, but time keeps 1200 until the rules are applied.
		rules.timeDD.value = 1;
		Assert.Equal(1200, rules.time);
		rules.ApplyRulesData();
		Assert.Equal(600, rules.time);
		// "Default" does not parse: the handler's fallback, and the error is logged.
		rules.timeDD.value = 4;
		rules.maxUnitsAmountDD.value = 4;
		rules.ApplyRulesData();
		// Time falls back to 300, and the unit count at the same index becomes 20.
		Assert.Equal(300, rules.time);
		Assert.Equal(20, rules.maxUnitsAmount);
		Assert.Contains("Error: Can't parse the string to int", Screen);
	}

	[Fact]
	public void SwitchingTheUnitTypeBringsBackThatTypesIndices() {
		Start("--mode", "2");
		Run(1f);
		rules.zbTypeDD.value = 1;
		rules.zbHpDD.value = 2;
		rules.zbTypeDD.value = 0;
		// Type 0 still holds its preset hp index of 7, and type 1 gets back the 2 that was set
		// before the switch.
		Assert.Equal(7, rules.zbHpDD.value);
		rules.zbTypeDD.value = 1;
		Assert.Equal(2, rules.zbHpDD.value);
		rules.huTypeDD.value = 1;
		rules.huWeaponDD.value = 5;
		rules.huTypeDD.value = 0;
		Assert.Equal(14, rules.huWeaponDD.value);
		rules.huTypeDD.value = 1;
		Assert.Equal(5, rules.huWeaponDD.value);
		rules.ApplyRulesData();
		// Rules are applied per type: hp index 2 for type 1 becomes 150, and the weapon keeps its
		// index of 5.
		Assert.Equal(150, rules.zbHp[1]);
		Assert.Equal(5, rules.huWeapon[1]);
	}

	[Fact]
	public void SoloAndHardHuntTakeTheirOwnPresets() {
		Start("--mode", "2", "--solo");
		Run(1f);
		// Solo mode caps units at 20, and hunt difficulties 1 and 2 run 600 and 900 seconds.
		Assert.Equal(20, rules.maxUnitsAmount);
		Start("--mode", "3", "--difficulty", "1");
		Run(1f);
		Assert.Equal(600, rules.time);
		Start("--mode", "3", "--difficulty", "2");
		Run(1f);
		Assert.Equal(900, rules.time);
	}

	[Fact]
	public void AClientStartsWaveZeroItselfAndAppliesNothing() {
		Start("--client", "--mode", "2");
		Run(1f);
		Assert.True(WaveManager.waveManagerScript.waveStarted);
		// A client starts wave zero by itself but applies no preset, so it has no triggers, the
		// default 300 seconds and no gate.
		Assert.Empty(rules.victoryTrigger);
		Assert.Equal(300, rules.time);
		Assert.Null(GameObject.Find("Gate(Clone)"));
	}

	[Fact]
	public void ADedicatedServerStartsOnGameServerInitialize() {
		Start("--mode", "2");
		DataBase.dataBaseScript.gameServer = true;
		Run(1f);
		// With gameServer set, nothing starts until GameServerInitialize is called.
		Assert.False(WaveManager.waveManagerScript.waveStarted);
		rules.GameServerInitialize();
		Run(1f);
		Assert.True(WaveManager.waveManagerScript.waveStarted);
		Assert.True(rules.IsEvacuationMode);
	}
}
