using UnityEngine;

public class FlareEffect : MonoBehaviour {
	private Transform selfTrans;
	private Transform cameraTrans;
	private Vector3 posOffset = Vector3.zero;
	// Use this for initialization
	void Start () {
		selfTrans = this.transform;
		// The starting position is kept as a fixed offset from the camera, so the flare follows
		// the camera without rotating with it.
		posOffset = selfTrans.position;
		cameraTrans = Camera.main.transform;
	}
	
	// Update is called once per frame
	void Update () {
		selfTrans.position = cameraTrans.position + posOffset;
	}
}
