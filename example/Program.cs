using System;
using UnityEngine;

/// <summary>
/// Hosts the game with the player's choices and prints what the screen shows until the round ends
/// or the given seconds of game time have passed.
/// </summary>
public static class Program {

	public static int Main(string[] args) {
		Choices choices;
		try {
			choices = Choices.Parse(args);
		} catch (ArgumentException error) {
			Console.Error.WriteLine(error.Message);
			Console.Error.WriteLine(Choices.Usage);
			return 2;
		}
		GameScene scene = new GameScene(choices);
		scene.Run(choices.seconds);
		Console.WriteLine("Stopped at " + Time.time.ToString("F1") + " s of game time: wave " + (WaveManager.waveManagerScript.waveStarted ? "running" : "not running")
			+ ", " + DataTemp.dataTemp.zombiePool.Count + " zombies and " + (DataTemp.dataTemp.soldierPool.Count - DataTemp.dataTemp.playerStats.Count) + " AI soldiers alive.");
		return 0;
	}
}
