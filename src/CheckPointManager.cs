using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;

public class CheckPointManager : MonoBehaviour {

	public static CheckPointManager singleton;
	public GameObject checkPoint;
	// The checkpoints stand at this object's children.
	public GameObject checkPointsParent;
	List<GameObject> checkPoints = new List<GameObject>();

	void Awake() {
		singleton = this;
	}

	/// <summary>
	/// Server only. The round's checkpoints take the place of the last round's.
	/// </summary>
	public void CreatCheckPoints() {
		for (int i = 0; i < checkPoints.Count; i++) {
			NetworkServer.Destroy(checkPoints[i]);
		}
		checkPoints.Clear();
		foreach (Transform point in checkPointsParent.transform) {
			GameObject checkPointObj = Instantiate(checkPoint, point.position, point.rotation);
			NetworkServer.Spawn(checkPointObj);
			checkPoints.Add(checkPointObj);
		}
	}
}
