// The host's part, which a Unity scene and player do for the game: builds the scene's objects in
// code, the way the scripts find them, with blank placeholders for prefabs and art, and runs the
// player loop on simulated time.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// The player's choices that DataBase holds, and how the example runs.
/// </summary>
public class Choices {

	/// <summary>
	/// Reads the flags left to right. A flag that takes a value consumes the next argument through
	/// ++i, so the loop never reads that value as a flag, and a repeated flag keeps its last value:
	/// --mode 3 --solo --mode 1 gives mode 1 and solo true. Numbers are stored as given, with no
	/// range check. --seconds uses the same whole-number parser, so 1.5 is refused. Any other
	/// argument, including a lone number, throws ArgumentException.
	/// </summary>
	public const string Usage = "usage: [--mode 0-4] [--difficulty n] [--language 0|1] [--solo] [--fps] [--graphics n] [--client] [--seconds n]";
	public int mode = 2;
	public int difficulty = 1;
	public int language;
	public bool solo;
	public bool showFps;
	public int graphicsLevel = 2;
	public bool client;
	public float seconds = 600f;
	public string saveFile = Path.Combine(AppContext.BaseDirectory, "save.txt");

	public static Choices Parse(string[] args) {
		Choices choices = new Choices();
		for (int i = 0; i < args.Length; i++) {
			switch (args[i]) {
				case "--mode": choices.mode = Number(args, ++i); break;
				case "--difficulty": choices.difficulty = Number(args, ++i); break;
				case "--language": choices.language = Number(args, ++i); break;
				case "--graphics": choices.graphicsLevel = Number(args, ++i); break;
				case "--seconds": choices.seconds = Number(args, ++i); break;
				case "--solo": choices.solo = true; break;
				case "--fps": choices.showFps = true; break;
				case "--client": choices.client = true; break;
				default: throw new ArgumentException("unknown argument: " + args[i]);
			}
		}
		return choices;
	}

	/// <summary>
	/// The caller has already moved i past its flag, so args[i - 1] is always that flag. Two inputs
	/// throw: a flag at the end of the list (i equal to the length), and text that int.TryParse
	/// rejects. A final --mode, for example, gives "--mode takes a whole number".
	/// </summary>
	static int Number(string[] args, int i) {
		int value;
		if (i >= args.Length || !int.TryParse(args[i], out value)) {
			throw new ArgumentException(args[i - 1] + " takes a whole number");
		}
		return value;
	}
}

/// <summary>
/// The game's scene: a player standing at the evacuation point behind a wall, three gate points
/// (the last the evacuation point) with the spawners' start point before them, and one object for
/// each script. Hosts unless the choices say client.
/// </summary>
public class GameScene {

	/// <summary>
	/// Each name is both the pool child's name and the prefab's name. The order matters, because
	/// Projectile treats the first three as hand grenades.
	/// </summary>
	static readonly string[] projectiles = { "Grenade", "lnGrenade", "IncendiaryGrenade", "Plasma", "DarkSphere", "Flame", "M79Grenade", "Rocket", "ProximityMine", "MedicGrenade", "BlackHoleBall", "FireBall", "PushBall", "Saw" };
	public readonly GameObject player;
	public readonly GameObject endUI;
	// The networked projectile that the weapons throw.
	public readonly GameObject objectSync;

	/// <summary>
	/// The order keeps references valid. The spawner exists before AISystem and EvacuationManager
	/// take it, and the rules dropdowns exist before WeaponsManager reads huWeaponDD. The zombie,
	/// soldier and barrier copies are set up before the host spawns the player. Only a host listens
	/// on port 7777 and spawns the player.
	/// </summary>
	public GameScene(Choices choices) {
		EngineHost.Reset();
		if (!choices.client) {
			NetworkServer.Listen(7777);
		}
		GameObject spawner = Spawner();
		GameObject manager = new GameObject("GameManager");
		DataBase dataBase = manager.AddComponent<DataBase>();
		dataBase.gameMode = choices.mode;
		dataBase.gameDifficulty = choices.difficulty;
		dataBase.language = choices.language;
		dataBase.soloMode = choices.solo;
		dataBase.showFps = choices.showFps;
		dataBase.graphicsLevel = choices.graphicsLevel;
		// gameMap and allowChangeRules keep DataBase's own values here, and RpcSyncRecordBoardInfo
		// can overwrite them later.
		dataBase.saveFile = choices.saveFile;
		manager.AddComponent<DataTemp>();
		manager.AddComponent<WaveManager>();
		manager.AddComponent<UnitSpawnMenu>();
		manager.AddComponent<CountDown>();
		manager.transform.position = new Vector3(0f, 0f, -50f);
		manager.AddComponent<AISystem>().systemSpawner = spawner;
		manager.AddComponent<ObstaclesManager>().obstaclesParent = Points("Obstacles", new Vector3(-10f, 0f, 100f), new Vector3(10f, 0f, 100f));
		CheckPointManager checkPoints = manager.AddComponent<CheckPointManager>();
		checkPoints.checkPoint = EngineHost.Prefab("CheckPoint");
		checkPoints.checkPointsParent = Points("CheckPoints", new Vector3(0f, 0f, 50f), new Vector3(0f, 0f, 200f));
		manager.AddComponent<HelicopterAnimCtrl>().helicopter = EngineHost.Prefab("Helicopter");
		// A missing Resources/Languages.txt throws out of the constructor at this point.
		manager.AddComponent<Languages>().textsFile = new TextAsset(File.ReadAllText(Data("Languages.txt")));
		manager.AddComponent<AudioSource>();
		manager.AddComponent<SoundEffects>().clips = new AudioClip[] { AudioClip.Create("captured", 1, 1, 44100, false) };

		// Layers here are 8 for the player and soldiers, 9 for zombies, 11 for the barrier and
		// wall, and 0 for projectiles and the spikeweed. The player stands at z 300, on the last
		// gate point. The wall at z 250 lies between the player and the start point at z -200.
		player = Unit(new GameObject("Player"), 8);
		player.transform.position = new Vector3(0f, 0f, 300f);
		player.AddComponent<PlayerState>().shootRayOrigin = Child(player, "ShootRayOrigin", new Vector3(0f, 1.6f, 0f)).transform;
		GameObject camera = Child(player, "Camera", new Vector3(0f, 1.6f, 0f));
		camera.tag = "MainCamera";
		// Half a turn about y makes the camera look along -z, past the wall toward the gates and
		// the start point.
		camera.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		camera.AddComponent<Camera>();
		GameObject canvas = Child(player, "Canvas", Vector3.zero);
		Child(canvas, "BaseUI", Vector3.zero);
		GameObject attention = Label(canvas, "Attention");
		attention.AddComponent<CanvasGroup>().alpha = 0f;
		attention.AddComponent<WordsAlpha>();
		GameObject fps = Label(canvas, "Fps");
		fps.AddComponent<FpsDisplay>().ui = fps;

		GameObject rulesMenu = Child(canvas, "RulesMenu", Vector3.zero);
		rulesMenu.AddComponent<CanvasGroup>();
		rulesMenu.SetActive(false);
		manager.AddComponent<PlayerControl>().rulesMenu = rulesMenu;
		RulesMenu rules = manager.AddComponent<RulesMenu>();
		// Each line not starting with # has the form "field method = option|option". For example,
		// "huWeaponDD M = A|B" makes a child and a RulesMenu field named huWeaponDD holding a
		// dropdown with options A and B, which calls RulesMenu.M on change. A line without " = ",
		// including an empty line, throws on parts[1].
		foreach (string line in File.ReadAllLines(Data("RulesOptions.txt"))) {
			if (line.StartsWith("#")) {
				continue;
			}
			string[] parts = line.Split(" = ");
			string[] names = parts[0].Split(' ');
			Dropdown dropdown = Child(rulesMenu, names[0], Vector3.zero).AddComponent<Dropdown>();
			foreach (string option in parts[1].Split('|')) {
				dropdown.options.Add(new Dropdown.OptionData(option));
			}
			// CreateDelegate binds the named RulesMenu instance method, which must take a
			// Dropdown, and throws if none matches. The listener drops the new index and passes
			// the dropdown itself, so the handler reads the value.
			Action<Dropdown> handler = (Action<Dropdown>)Delegate.CreateDelegate(typeof(Action<Dropdown>), rules, names[1]);
			dropdown.onValueChanged.AddListener(value => handler(dropdown));
			// If RulesMenu has no public field by that name, GetField returns null and this line
			// throws NullReferenceException.
			typeof(RulesMenu).GetField(names[0]).SetValue(rules, dropdown);
		}
		WeaponsManager weapons = manager.AddComponent<WeaponsManager>();
		// Weapon prefabs follow the huWeaponDD options index for index, so option i names prefab
		// i. RulesOptions.txt must define huWeaponDD, or this line throws.
		weapons.weapons = new GameObject[rules.huWeaponDD.options.Count];
		for (int i = 0; i < weapons.weapons.Length; i++) {
			weapons.weapons[i] = EngineHost.Prefab(rules.huWeaponDD.options[i].text);
		}
		weapons.spawnPoints = Points("WeaponSpawnPoints", new Vector3(5f, 0f, 295f), new Vector3(-5f, 0f, 295f));

		GameEnd gameEnd = manager.AddComponent<GameEnd>();
		endUI = Child(canvas, "EndUI", Vector3.zero);
		endUI.SetActive(false);
		gameEnd.endUI = endUI;
		gameEnd.victory = Label(endUI, "Victory").GetComponent<Text>();
		gameEnd.unlock = Label(endUI, "Unlock").GetComponent<Text>();
		gameEnd.moneyFailed = Label(endUI, "MoneyFailed");
		gameEnd.moneyFailed.SetActive(false);
		// There are four rows. NetworkPlayerCtrl sizes the table it sends from player.Length, so
		// changing this count changes how many rows are sent.
		gameEnd.player = new Text[4];
		gameEnd.dead = new Text[4];
		gameEnd.money = new Text[4];
		for (int i = 0; i < 4; i++) {
			GameObject row = Child(endUI, "Row" + i, Vector3.zero);
			gameEnd.player[i] = Label(row, "Name").GetComponent<Text>();
			gameEnd.dead[i] = Label(row, "Dead").GetComponent<Text>();
			gameEnd.money[i] = Label(row, "Money").GetComponent<Text>();
			gameEnd.player[i].text = "-";
			gameEnd.dead[i].text = "0";
			gameEnd.money[i].text = "0";
		}
		gameEnd.result = Child(canvas, "Result", Vector3.zero);
		Label(gameEnd.result, "Text");
		gameEnd.result.SetActive(false);

		NetworkPlayerCtrl networkCtrl = player.AddComponent<NetworkPlayerCtrl>();
		// The prefabs get their layers, colliders and child points here, so every Instantiate in
		// NetworkPlayerCtrl copies them.
		networkCtrl.zombie = Unit(EngineHost.Prefab("Zombie"), 9);
		networkCtrl.zombie.AddComponent<EnemyState>().raycast = Child(networkCtrl.zombie, "Raycast", new Vector3(0f, 1.7f, 0f)).transform;
		networkCtrl.soldier = Unit(EngineHost.Prefab("Soldier"), 8);
		networkCtrl.soldier.AddComponent<PlayerState>().shootRayOrigin = Child(networkCtrl.soldier, "ShootRayOrigin", new Vector3(0f, 1.6f, 0f)).transform;
		networkCtrl.barrier = Unit(EngineHost.Prefab("Barrier"), 11);
		networkCtrl.nukeEffectUI = Label(canvas, "NukeEffectUI");
		networkCtrl.nukeEffectUI.SetActive(false);
		if (!choices.client) {
			NetworkServer.Spawn(player);
		}

		GameObject evacuation = new GameObject("EvacuationManager");
		EvacuationManager evacuationManager = evacuation.AddComponent<EvacuationManager>();
		evacuationManager.obstaclesParent = Points("EvacuationObstacles", new Vector3(-10f, 0f, 250f), new Vector3(10f, 0f, 250f));
		// The gate points are at z 0, 150 and 300, and the last one is the player's spot. The
		// start point is local to the EvacuationManager object at the origin, so it lands at z
		// -200.
		evacuationManager.gatesParent = Points("Gates", Vector3.zero, new Vector3(0f, 0f, 150f), new Vector3(0f, 0f, 300f));
		evacuationManager.startPoint = Child(evacuation, "StartPoint", new Vector3(0f, 0f, -200f)).transform;
		evacuationManager.gate = EngineHost.Prefab("Gate");
		evacuationManager.gate.AddComponent<Gate>();
		evacuationManager.spawner = spawner;
		GameObject wall = Unit(new GameObject("Wall"), 11);
		wall.transform.position = new Vector3(0f, 0f, 250f);
		// A radius of 20 spans z 230 to 270, between the second gate and the player.
		wall.GetComponent<SphereCollider>().radius = 20f;

		GameObject pools = new GameObject("ObjectPool");
		GameObject gateUI = EngineHost.Prefab("GateUI");
		gateUI.AddComponent<CanvasGroup>();
		Label(gateUI, "Text");
		Pool(pools, "GateUI", gateUI);
		Pool(pools, "GateOBJ", EngineHost.Prefab("GateOBJ"));
		Pool(pools, "EvacuationPoint", EngineHost.Prefab("EvacuationPoint"));
		Pool(pools, "Explosion", EngineHost.Prefab("Explosion"));
		for (int i = 0; i < projectiles.Length; i++) {
			Pool(pools, projectiles[i], Projectile(projectiles[i], i < 3));
		}
		objectSync = EngineHost.Prefab("ObjectSync");
		objectSync.AddComponent<ObjectSync>().cameraSim = Child(objectSync, "CameraSim", Vector3.zero).transform;

		GameObject spikeweed = Unit(new GameObject("Spikeweed"), 0);
		spikeweed.transform.position = new Vector3(30f, 0f, 0f);
		spikeweed.GetComponent<SphereCollider>().isTrigger = true;
		spikeweed.AddComponent<Spikeweed>();
		GameObject flare = new GameObject("Flare");
		flare.transform.position = new Vector3(100f, 300f, 100f);
		flare.AddComponent<FlareEffect>();
		GameObject sun = new GameObject("Sun");
		sun.AddComponent<Light>();
		sun.AddComponent<GraphicsLevelCtl>().targetGraphics = 2;
		new GameObject("GrassDetail").AddComponent<GraphicsLevelCtl>().targetGraphics = 2;
		new GameObject("LambdaTest").AddComponent<LambdaTest>();
	}

	/// <summary>
	/// Runs the player loop at 50 frames a second until the players' table shows or the seconds pass.
	/// </summary>
	public void Run(float seconds) {
		// Steps of 0.02 seconds give 50 frames a second, so 600 seconds is at most 30000 frames.
		// The endUI check can stop the run earlier.
		EngineHost.Run(seconds, 0.02f, () => endUI.activeSelf);
	}

	static string Data(string file) {
		return Path.Combine(AppContext.BaseDirectory, "Resources", file);
	}

	static GameObject Child(GameObject parent, string name, Vector3 localPosition) {
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		child.transform.localPosition = localPosition;
		child.transform.localRotation = Quaternion.identity;
		return child;
	}

	static GameObject Label(GameObject parent, string name) {
		GameObject label = Child(parent, name, Vector3.zero);
		label.AddComponent<Text>();
		return label;
	}

	/// <summary>
	/// Makes a parent at the origin with one child per position, named by appending the index, e.g.
	/// Gates0, Gates1, Gates2. Because the parent sits at the origin, each local position is also
	/// the world position.
	/// </summary>
	static GameObject Points(string name, params Vector3[] positions) {
		GameObject parent = new GameObject(name);
		for (int i = 0; i < positions.Length; i++) {
			Child(parent, name + i, positions[i]);
		}
		return parent;
	}

	/// <summary>
	/// The default SphereCollider added here is resized or made a trigger by callers through
	/// GetComponent.
	/// </summary>
	static GameObject Unit(GameObject unit, int layer) {
		unit.layer = layer;
		unit.AddComponent<SphereCollider>();
		return unit;
	}

	static void Pool(GameObject pools, string name, GameObject prefab) {
		Child(pools, name, Vector3.zero).AddComponent<ObjectPool>().prefab = prefab;
	}

	/// <summary>
	/// Builds Spawner &gt; Rotate &gt; Platform, with an inactive Boss beside Rotate, and wires
	/// these objects into the Spawner script.
	/// </summary>
	static GameObject Spawner() {
		GameObject spawner = EngineHost.Prefab("Spawner");
		GameObject rotate = Child(spawner, "Rotate", Vector3.zero);
		GameObject boss = Child(spawner, "Boss", Vector3.zero);
		boss.AddComponent<Animator>();
		boss.SetActive(false);
		Spawner script = spawner.AddComponent<Spawner>();
		script.rotateObj = rotate;
		script.obj = Child(rotate, "Platform", Vector3.zero);
		script.bossObj = boss;
		return spawner;
	}

	/// <summary>
	/// Hand grenades go off when their fuse runs out, the others on impact.
	/// </summary>
	static GameObject Projectile(string name, bool handGrenade) {
		// Each projectile is a trigger sphere of radius 0.2 on a kinematic rigidbody, so it
		// detects overlaps without physics moving it. Hand grenades get a 3-second fuse and the
		// rest 5 seconds.
		GameObject projectile = Unit(EngineHost.Prefab(name), 0);
		projectile.GetComponent<SphereCollider>().isTrigger = true;
		projectile.GetComponent<SphereCollider>().radius = 0.2f;
		projectile.AddComponent<Rigidbody>().isKinematic = true;
		ObjectDestory end = projectile.AddComponent<ObjectDestory>();
		end.explodeOnImpact = !handGrenade;
		end.fuseTime = handGrenade ? 3f : 5f;
		if (name == "Saw") {
			end.redVortex = Child(projectile, "RedVortex", Vector3.zero);
			end.redVortex.SetActive(false);
			end.normalVortex = Child(projectile, "Vortex", Vector3.zero);
		}
		return projectile;
	}
}
