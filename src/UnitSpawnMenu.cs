using UnityEngine;

public class UnitSpawnMenu : MonoBehaviour {

	public static UnitSpawnMenu unitSpawnMenuScript;
	// New spawners skip the visibility rules.
	public bool forceSpawn;
	// What new spawners spawn: 0 zombies and humans, 1 zombies, 2 humans.
	public int spawnType;

	void Awake() {
		unitSpawnMenuScript = this;
	}
}
