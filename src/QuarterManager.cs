/*
 * Lets the player pick one of four board quarters. On the showQuarters event it reveals four child
 * quarter sprites with their colliders and a label, and pulses their alpha. A QuarterClick then
 * stops the pulse, hides and disables the others and blinks the chosen one. Arrays have 5 slots
 * and are used from index 1, so child j-1 sits in slot j, matching the ids 1 to 4 that GetClick
 * gives TopLeft, TopRight, BottomLeft and BottomRight.
 */
using UnityEngine;
using System.Collections;

public class QuarterManager : MonoBehaviour {
	
	public UILabel label;
	Transform[] _quarter;
	BoxCollider[] _boxCol;
	UISprite[] _tex;
	Transform _transform;
	Coroutine alphaCoroutine;
	
	void Start () {
		label.alpha = 0;
		alphaCoroutine = null;
		_transform = transform;
		_quarter = new Transform[5];
		_boxCol = new BoxCollider [5];
		_tex = new UISprite [5];
		// Slot 0 stays empty. Children 0 to 3 fill slots 1 to 4 and start hidden at zero scale.
		for (int j = 1; j < 5; j++) {
			_quarter [j] = _transform.GetChild (j - 1);
			_quarter [j].localScale = Vector3.zero;
			_boxCol [j] = _quarter [j].GetComponent<BoxCollider> ();
			_tex [j] = _quarter [j].GetComponent<UISprite> ();
		}
	}
	
	void OnEnable () {
		QuarterClick.qListener += GetClick;
		GameEventManager.showQuarters += FlickAlpha;
	}
	
	void OnDisable () {
		QuarterClick.qListener -= GetClick;
		GameEventManager.showQuarters -= FlickAlpha;
	}
	
	void FlickAlpha () {
		label.alpha = 1;
		for (int i = 1; i < 5; i++) {
			_quarter [i].localScale = Vector3.one;
			_boxCol [i].enabled = true;
		}
		alphaCoroutine = StartCoroutine (FlickAlphaAnimator ());
	}

	IEnumerator FlickAlphaAnimator () {
		int k = 0;
		int stepSign = 1;
		while (true) {

			// k climbs to 9, then the sign flips and it falls to 0, where it is reset to +1. Alpha
			// therefore goes 0.1 up to 0.9, back down to 0, and repeats, one step every 0.1 s.
			if (k > 8) { stepSign = stepSign * (-1); } else if (k < 1) { stepSign = 1; }
			k += stepSign;
									
			for (int a = 1; a < 5; a++) {
				_tex[a].color = new Color (_tex[a].color.r, _tex[a].color.g, _tex[a].color.b, 0.1f * k);
			}
			
			yield return new WaitForSeconds (0.1f);
		}
	}

	void GetClick (ShipsVisibilityMode quarter) {
		
		// A quarter outside the four cases leaves i at 0, so all four are hidden and none blinks.
		int i = 0;
		switch (quarter) {
			case ShipsVisibilityMode.TopLeftQuarter:
				i = 1;
			break;
			case ShipsVisibilityMode.TopRightQuarter:
				i = 2;
			break;
			case ShipsVisibilityMode.BottomLeftQuarter:
				i = 3;
			break;
			case ShipsVisibilityMode.BottomRightQuarter:
				i = 4;
			break;
		}
		
		if (alphaCoroutine != null) {
			StopCoroutine (alphaCoroutine);
		}
		for (int j = 1; j < 5; j++) {
			_tex[j].color = new Color (_tex[j].color.r, _tex[j].color.g, _tex[j].color.b, 1);
		}
		// All four colliders are disabled, so no further pick is taken until the next
		// showQuarters.
		for (int q = 1; q < 5; q++) {
			_boxCol [q].enabled = false;
			if (i != q) {
				_quarter [q].localScale = Vector3.zero;
			} else {
				StartCoroutine (Flicker (_quarter [q]));
			}
		}
		label.alpha = 0;
	}
	
	IEnumerator Flicker (Transform target) {
		bool hidden = false;
		// Fourteen toggles, 0.05 s apart. The count is even, so the target ends visible at full
		// scale.
		for (int k = 1; k < 15; k++) {
			hidden = !hidden;
			target.localScale = hidden ? Vector3.zero : Vector3.one;
			yield return new WaitForSeconds(0.05f);
		}
		yield return new WaitForFixedUpdate ();
	}
}
