/*
 * Makes a parent UITexture panel wiggle and fade on press. After 5 s, a coroutine sets a target
 * rotation flipping between +4 and -4 degrees five times, 0.08 s apart, then rests at zero for 5 s
 * and repeats. Update eases the transform toward that target each frame. A press fades the panel
 * toward alpha 0.1 and stops the wiggle for good; release fades it back to 1.
 */
using UnityEngine;
using System.Collections;

public class PanelHider : MonoBehaviour {
	
	float alpha;
	void Start () {
		alpha = 1;
		panel = transform.parent.GetComponent<UITexture> ();
		_transform = transform;
		// An object named RemoveAdsBut_rectangle, if present at Start, is rotated along with this
		// one.
		if (GameObject.Find ("RemoveAdsBut_rectangle") != null)
			removeAdsT = GameObject.Find ("RemoveAdsBut_rectangle").transform;
		newRot = Quaternion.Euler (new Vector3 (0, 0, 0));
		cor = StartCoroutine (Wiggle (_transform));
	}

	UITexture panel;
	Transform _transform, removeAdsT;

	Coroutine cor;

	Quaternion newRot;

	IEnumerator Wiggle (Transform tr) {
		float a = 0, max = 4;
		yield return new WaitForSeconds (5);
		while (true) {
			for (int i = 1; i < 6; i++) {
				// Since a starts at 0, the angles run +4, -4, +4, -4, +4.
				a = a > 0 ? -max : max;
				newRot = Quaternion.Euler (new Vector3 (0, 0, a));
				yield return new WaitForSeconds (0.08f);
			}
			newRot = Quaternion.Euler (new Vector3 (0, 0, 0));
			yield return new WaitForSeconds (5);
		}
	}

	void OnPress (bool isPressed) {
		if (isPressed) {
			alpha = 0.1f;
			if (cor != null) {
				StopCoroutine (cor);
				cor = null;
			}
		} else {
			alpha = 1;
		}
	}
	
	void Update () {
		// Lerp factors scaled by deltaTime give a smooth approach that slows near the target.
		panel.color = Color.Lerp (panel.color, new Color (1, 1, 1, alpha), 5 * Time.deltaTime);
		_transform.rotation = Quaternion.Lerp (_transform.rotation, newRot, 7 * Time.deltaTime);
		if (removeAdsT) {
			removeAdsT.rotation = Quaternion.Lerp (_transform.rotation, newRot, 7 * Time.deltaTime);
		}
	}
}
