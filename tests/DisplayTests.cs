/*
 * Checks display options and scene effects that are driven by command-line flags: the frame
 * counter, graphics-level pruning, the flare that follows the camera, and the spikeweed's damage,
 * which only the server applies. Each test restarts the scene with Start, advances it with Run or
 * EngineHost.Run, and then reads objects by their hierarchy path.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Xunit;

public class DisplayTests : SceneTest {

	[Fact]
	public void TheFpsCounterShowsTheFramesOfEachSecondOrHides() {
		Start("--fps");
		// Running 2.1 seconds in fixed steps of 1/32 s gives 32 frames in each full second, so the
		// counter should read 32.
		EngineHost.Run(2.1f, 1f / 32f, null);
		Assert.Equal("32", GameObject.Find("Player/Canvas/Fps").GetComponent<Text>().text);
		Start();
		Run(0.1f);
		Assert.Null(GameObject.Find("Player/Canvas/Fps"));
	}

	[Fact]
	public void AboveTheGraphicsLevelLightsLoseShadowsAndObjectsGo() {
		// Graphics level 1 strips the sun's shadows and removes the grass detail, while level 2
		// keeps soft shadows and the detail.
		Start("--graphics", "1");
		Run(0.1f);
		Assert.Equal(LightShadows.None, GameObject.Find("Sun").GetComponent<Light>().shadows);
		Assert.Null(GameObject.Find("GrassDetail"));
		Start("--graphics", "2");
		Run(0.1f);
		Assert.Equal(LightShadows.Soft, GameObject.Find("Sun").GetComponent<Light>().shadows);
		Assert.NotNull(GameObject.Find("GrassDetail"));
	}

	[Fact]
	public void TheFlareKeepsItsOffsetFromTheCamera() {
		Start();
		Run(0.1f);
		scene.player.transform.position = new Vector3(40f, 5f, 0f);
		Run(0.02f);
		// After the player moves, the flare sits at the camera position plus (100, 300, 100), so
		// it tracks the camera instead of staying where it was.
		Assert.Equal(Camera.main.transform.position + new Vector3(100f, 300f, 100f), GameObject.Find("Flare").transform.position);
	}

	[Fact]
	public void TheSpikeweedHurtsAndStunsAZombieOncePerEntryOnTheServer() {
		Start("--mode", "4");
		Run(1f);
		EnemyState zombie = Zombie(new Vector3(30f, 0f, 10f), 500);
		Run(0.1f);
		zombie.transform.position = new Vector3(30f, 0f, 0f);
		Run(0.02f);
		Assert.Equal(Time.time + 4.533f, zombie.stunnedUntil, 3);
		Run(1f);
		// Each entry takes 100 hp, so 500 becomes 400, and a second entry brings it to 300.
		Assert.Equal(400f, zombie.hp);
		zombie.transform.position = new Vector3(30f, 0f, 10f);
		Run(0.1f);
		zombie.transform.position = new Vector3(30f, 0f, 0f);
		Run(0.1f);
		Assert.Equal(300f, zombie.hp);
		// Once the server has shut down, a further entry leaves hp at 300.
		NetworkServer.Shutdown();
		zombie.transform.position = new Vector3(30f, 0f, 10f);
		Run(0.1f);
		zombie.transform.position = new Vector3(30f, 0f, 0f);
		Run(0.1f);
		Assert.Equal(300f, zombie.hp);
	}

	[Fact]
	public void LambdaTestLogsThree() {
		Start();
		Run(0.02f);
		// Screen is split into lines, so the match must be a whole line that reads 3.
		Assert.Contains("3", Screen.Split('\n'));
	}
}
