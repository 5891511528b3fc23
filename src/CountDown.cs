using UnityEngine;

/// <summary>
/// The round's time left, counted down once a second from the rules' time.
/// </summary>
public class CountDown : MonoBehaviour {

	public static CountDown singleton;
	[HideInInspector]
	public int timeRemain;

	void Awake() {
		singleton = this;
	}

	public void ResetRound() {
		timeRemain = RulesMenu.singleton.time;
		CancelInvoke("Tick");
		InvokeRepeating("Tick", 1.0f, 1.0f);
	}

	void Tick() {
		if(timeRemain > 0) {
			timeRemain = timeRemain - 1;
		}
	}
}
