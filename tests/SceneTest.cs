using System;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

// The engine is one scene for the whole process, as in Unity: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scene with the given choices, reads what the screen printed, and fails a
/// test in which a script threw.
/// </summary>
public abstract class SceneTest : IDisposable {

	readonly TextWriter console = Console.Out;
	readonly StringWriter screen = new StringWriter();
	protected readonly string saveFile = Path.GetTempFileName();
	protected GameScene scene;

	protected SceneTest() {
		Console.SetOut(screen);
	}

	protected GameScene Start(params string[] args) {
		Choices choices = Choices.Parse(args);
		choices.saveFile = saveFile;
		scene = new GameScene(choices);
		return scene;
	}

	protected static void Run(float seconds) {
		EngineHost.Run(seconds, 0.02f, null);
	}

	protected static void RunUntil(float seconds, Func<bool> stop) {
		EngineHost.Run(seconds, 0.02f, stop);
	}

	/// <summary>
	/// A zombie made as a spawner makes it, with that health and a reward of 10.
	/// </summary>
	protected static EnemyState Zombie(Vector3 position, int hp) {
		NetworkPlayerCtrl.networkCtrl.AICreatZbGroup(position, 1, hp, 1, 1, 0, 10, 0, 0, Quaternion.identity, new NetworkInstanceId());
		return DataTemp.dataTemp.zombiePool[DataTemp.dataTemp.zombiePool.Count - 1];
	}

	protected static Transform Child(string path, int index) {
		int i = 0;
		foreach (Transform child in GameObject.Find(path).transform) {
			if (i++ == index) {
				return child;
			}
		}
		return null;
	}

	protected string Screen {
		get { return screen.ToString(); }
	}

	public void Dispose() {
		Console.SetOut(console);
		File.Delete(saveFile);
		Assert.Empty(EngineHost.Exceptions);
	}
}
