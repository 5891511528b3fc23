using UnityEngine;

public class PlayerControl : MonoBehaviour {

	public static PlayerControl singleton;
	// The rules menu's UI, with a CanvasGroup.
	public GameObject rulesMenu;

	void Awake() {
		singleton = this;
	}
}
