using UnityEngine;

/// <summary>
/// Turns the map's obstacles, the children of obstaclesParent, on and off.
/// </summary>
public class ObstaclesManager : MonoBehaviour {

	public static ObstaclesManager singleton;
	public GameObject obstaclesParent;

	void Awake() {
		singleton = this;
	}

	public void ActiveObstacles() {
		SetObstacles(true);
	}

	public void InactiveObstacles() {
		SetObstacles(false);
	}

	void SetObstacles(bool active) {
		foreach (Transform obstacle in obstaclesParent.transform) {
			obstacle.gameObject.SetActive(active);
		}
	}
}
