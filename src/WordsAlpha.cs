using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the attention text through its CanvasGroup, holds it, then fades it out.
/// </summary>
public class WordsAlpha : MonoBehaviour {

	public float showTime = 2.0f;
	public float fadeTime = 1.0f;

	public void Run() {
		StopCoroutine("Fade");
		StartCoroutine("Fade");
	}

	IEnumerator Fade() {
		CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
		canvasGroup.alpha = 1.0f;
		yield return new WaitForSeconds(showTime);
		while(canvasGroup.alpha > 0f) {
			canvasGroup.alpha = Mathf.Clamp(canvasGroup.alpha - Time.deltaTime / fadeTime, 0f, 1f);
			yield return null;
		}
	}
}
