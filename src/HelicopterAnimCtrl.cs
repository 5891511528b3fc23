/*
 * Keeps at most one helicopter that this script spawned. The latest Awake sets the singleton, and
 * CreateHelicopter removes any earlier helicopter before spawning a new one at the evacuation
 * position.
 */
using UnityEngine;
using UnityEngine.Networking;

public class HelicopterAnimCtrl : MonoBehaviour {

	public static HelicopterAnimCtrl singleton;
	public GameObject helicopter;
	GameObject helicopterObj;

	void Awake() {
		singleton = this;
	}

	/// <summary>
	/// Server only. The helicopter comes to the evacuation point.
	/// </summary>
	public void CreateHelicopter() {
		DestroyHelicopter();
		helicopterObj = Instantiate(helicopter, EvacuationManager.singleton.GetEvacuationPosition, Quaternion.identity);
		NetworkServer.Spawn(helicopterObj);
	}

	public void DestroyHelicopter() {
		if(helicopterObj) {
			NetworkServer.Destroy(helicopterObj);
		}
	}
}
