/*
 * Counts frames and writes the count to the ui Text each time at least one second of frame time
 * has accrued; it is hidden when showFps is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class FpsDisplay : MonoBehaviour {
	public GameObject ui;
	int fps;
	float deltaTime;
	Text fpsText;
	void Start () {
		fpsText = ui.GetComponent<Text>();

		if(DataBase.dataBaseScript.showFps == false) {
			gameObject.SetActive(false);
		}
	}

	void Update () {
		deltaTime = deltaTime + Time.deltaTime;
		fps ++;
		if(deltaTime >= 1f) {
			deltaTime = 0f;
			fpsText.text = "" + fps;
			fps = 0;
		}
	}
}
