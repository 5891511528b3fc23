using UnityEngine;

public class SoundEffects : MonoBehaviour {

	public static SoundEffects singleton;
	public AudioClip[] clips;

	void Awake() {
		singleton = this;
	}

	/// <summary>
	/// Plays the clip of that name through this object's AudioSource.
	/// </summary>
	public void PlaySoundEffect(string clipName) {
		for (int i = 0; i < clips.Length; i++) {
			if(clips[i].name == clipName) {
				GetComponent<AudioSource>().PlayOneShot(clips[i]);
				return;
			}
		}
	}
}
