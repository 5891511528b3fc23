/*
 * When targetGraphics exceeds the saved graphicsLevel, removes shadows from an attached Light or,
 * with no Light, deactivates the object.
 */
using UnityEngine;

public class GraphicsLevelCtl : MonoBehaviour {

	public int targetGraphics;
	// Use this for initialization
	void Start () {
		var light = GetComponent<Light>();
		if(light) {
			if(targetGraphics > DataBase.dataBaseScript.graphicsLevel) {
				light.shadows = LightShadows.None;
			}
		} else {
			if(targetGraphics > DataBase.dataBaseScript.graphicsLevel) {
				this.gameObject.SetActive(false);
			}
		}
	}
}
