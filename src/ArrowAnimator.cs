/*
 * Pulses a row of arrow widgets in turn, forever. Each part shrinks from full scale to half and
 * back over partTime. The next part starts partDelay seconds later, and after the last part the
 * cycle waits delay seconds before repeating. Tweens run through LeanTween on each part's
 * GameObject.
 */
using UnityEngine;
using System.Collections;

public class ArrowAnimator : MonoBehaviour {

	public UIWidget[] arrowParts;
	public float partTime = 1;
	public float partDelay = 1;
	public float delay = 1;

	void Start () {
		StartCoroutine (IEUpdate ());
	}

	IEnumerator IEUpdate () {
		while (true) {
			for (int i = 0; i < arrowParts.Length; i++) {
				AnimateScale (arrowParts [i].transform, 1, 0.5f, partTime);
				yield return new WaitForSeconds (partDelay);
			}
			yield return new WaitForSeconds (delay);
		}
	}
	
	void AnimateAlpha (UIWidget widget, float from, float to, float time) {
		// Cancelling first stops an earlier tween on the same object from fighting the new one.
		// The second tween, delayed by half the time, fades back to the start value.
		LeanTween.cancel (widget.gameObject);
		LeanTween.value (widget.gameObject, delegate (float value) {
			widget.alpha = value;
		}, from, to, time / 2);
		LeanTween.value (widget.gameObject, delegate (float value) {
			widget.alpha = value;
		}, to, from, time / 2).setDelay (time / 2);
	}
	
	void AnimateScale (Transform _tr, float from, float to, float time) {
		LeanTween.cancel (_tr.gameObject);
		// Two equal halves: ease in to the target scale, then after time/2 ease out back. With
		// partTime 1, each half lasts 0.5 s.
		LeanTween.value (_tr.gameObject, delegate (float value) {
			_tr.localScale = value * Vector3.one;
		}, from, to, time / 2).setEase (LeanTweenType.easeInBack);
		LeanTween.value (_tr.gameObject, delegate (float value) {
			_tr.localScale = value * Vector3.one;
		}, to, from, time / 2).setEase (LeanTweenType.easeOutBack).setDelay (time / 2);
	}
}
