/*
 * Loops a pulse forever: each cycle, the fading widget fades from opaque to clear while growing to
 * 1.5 times its size, and the scaling object swells to 1.1 then returns to 1.
 */
using UnityEngine;
using System.Collections;

public class PulseAnimation : MonoBehaviour {

	[Header("SCALING OBJECT SETTINGS")]
	public GameObject scalingObject;

	[Header("FADING OBJECT SETTINGS")]
	public UIWidget fadingObject;
	public float animationTime = 1;

	private float minScaleFactor = 1.0F;
	private float maxScaleFactor = 1.1F;
	private float scaleFactor = 1.5F;

	IEnumerator Start () {
		while (true)
		{
			// Cancelling first stops tweens left from the previous cycle from fighting the new
			// ones.
			LeanTween.cancel (fadingObject.gameObject);
			LeanTween.cancel (scalingObject);

			ResetScale (fadingObject.gameObject);
			ResetAlpha (fadingObject);

			LeanTween.value (fadingObject.gameObject, (value) => { fadingObject.alpha = value; }, 1, 0, animationTime);
			LeanTween.scale (fadingObject.gameObject, scaleFactor * Vector3.one, animationTime).setEase (LeanTweenType.easeOutSine);

			LeanTween.scale (scalingObject, maxScaleFactor * Vector3.one, animationTime / 2).setEase (LeanTweenType.easeInOutSine);
			// Delayed by half the cycle, so with animationTime 1 growing runs from 0 to 0.5 s and
			// shrinking from 0.5 to 1 s.
			LeanTween.scale (scalingObject, minScaleFactor * Vector3.one, animationTime / 2).setEase (LeanTweenType.easeInOutSine).setDelay (animationTime / 2);

			yield return new WaitForSeconds (animationTime);
		}
	}


	private void ResetScale(GameObject obj) {
		obj.transform.localScale = Vector3.one;
	}

	private void ResetAlpha (UIWidget obj) {
		obj.alpha = 1;
	}
}
