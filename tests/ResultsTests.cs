/*
 * Checks how the end of a round is scored, saved and shown, both when a round is lost in
 * evacuation mode and when a hunt is won by killing the zombie total. saveFile is seeded before
 * Start, so the saved experience can be compared afterwards. Label reads a Text under the end
 * screen by its relative path.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResultsTests : SceneTest {

	static string Label(string path) {
		return GameObject.Find("Player/Canvas/EndUI/" + path).GetComponent<Text>().text;
	}

	[Fact]
	public void ALostRoundHalvesTheExpSavesItAndShowsThePlayersTable() {
		File.WriteAllText(saveFile, "100");
		Start("--mode", "2");
		Run(1f);
		DataBase.dataBaseScript.moneyTemp = 125;
		scene.player.GetComponent<PlayerState>().Damaged(1000f);
		Assert.True(GameEnd.endScript.isEnded);
		Assert.False(WaveManager.waveManagerScript.waveStarted);
		// Losing halves the round's 125 to 62 with integer division and adds it to the saved 100,
		// giving 162.
		Assert.Equal(62, DataBase.dataBaseScript.moneyTemp);
		Assert.Equal("162", File.ReadAllText(saveFile));
		Assert.Contains("Player/Canvas/Result/Text: Mission Failed", Screen);
		Run(3.9f);
		// The end screen appears between 3.9 and 4.1 seconds after the loss.
		Assert.False(scene.endUI.activeSelf);
		scene.Run(0.2f);
		Assert.True(scene.endUI.activeSelf);
		Assert.Equal("<color=#7a7a7aff>Mission Failed</color>", Label("Victory"));
		Assert.Equal("EXP: 62", Label("Unlock"));
		Assert.True(GameObject.Find("Player/Canvas/EndUI/MoneyFailed"));
		Assert.Equal("Player", Label("Row0/Name"));
		Assert.Equal("1", Label("Row0/Dead"));
		Assert.Equal("62", Label("Row0/Money"));
		Assert.Equal("-", Label("Row1/Name"));
		Assert.Equal("0", Label("Row1/Dead"));
		Assert.Equal(0, WaveManager.waveManagerScript.wavesVictory);
	}

	[Fact]
	public void TheLastZombieOfTheTotalWinsTheRoundInChinese() {
		Start("--mode", "3", "--language", "1");
		Run(1f);
		// The AI's total is taken from the rules, so the second kill here ends the round.
		AISystem.aiSystemSript.aiMain.SetZombieTotalAmount = RulesMenu.singleton.zbTotalAmount;
		EnemyState first = Zombie(Vector3.zero, 100);
		EnemyState last = Zombie(Vector3.zero, 100);
		first.ZbUnderAttack(Vector3.zero, 0f, 0f, 100f);
		Assert.False(GameEnd.endScript.isEnded);
		last.ZbUnderAttack(Vector3.zero, 0f, 0f, 100f);
		Assert.True(GameEnd.endScript.isVictory);
		Assert.Equal(1, WaveManager.waveManagerScript.wavesVictory);
		Assert.Contains("Player/Canvas/Result/Text: 任务完成", Screen);
		scene.Run(5f);
		// A won round shows 20 experience and no failed-money marker.
		Assert.Equal("经验: 20", Label("Unlock"));
		Assert.False(GameObject.Find("Player/Canvas/EndUI/MoneyFailed"));
	}
}
