using System;
using System.IO;
using UnityEngine;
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

	protected string Screen {
		get { return screen.ToString(); }
	}

	public void Dispose() {
		Console.SetOut(console);
		File.Delete(saveFile);
		Assert.Empty(EngineHost.Exceptions);
	}
}
