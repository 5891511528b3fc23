using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;

public class WeaponsManager : MonoBehaviour {

	public static WeaponsManager weaponsManagerScript;
	// Every weapon, in the order of the rules menu's weapon options.
	public GameObject[] weapons;
	// Weapons are placed at this object's children.
	public GameObject spawnPoints;
	List<GameObject> spawnedWeapons = new List<GameObject>();

	void Awake() {
		weaponsManagerScript = this;
	}

	/// <summary>
	/// Server only. The last round's weapons go, and each spawn point gets as many random weapons
	/// as the weaponSpawn rule says (0 none).
	/// </summary>
	public void SystemSpawnWeapon() {
		for (int i = 0; i < spawnedWeapons.Count; i++) {
			NetworkServer.Destroy(spawnedWeapons[i]);
		}
		spawnedWeapons.Clear();
		foreach (Transform point in spawnPoints.transform) {
			for (int i = 0; i < RulesMenu.singleton.weaponSpawn; i++) {
				GameObject weaponObj = Instantiate(weapons[Random.Range(0, weapons.Length)], point.position, point.rotation);
				NetworkServer.Spawn(weaponObj);
				spawnedWeapons.Add(weaponObj);
			}
		}
	}
}
