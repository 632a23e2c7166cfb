/*
 * Drives a pulsing red overlay and a background panel. Show restarts a coroutine that steps the
 * sprite alpha from 0.012 to 0.36 and back in 30 steps each way, enables the sprite's collider and
 * shows the background. Hide stops the pulse, zeroes the alpha, disables the collider and hides
 * the background. A cell click hides only the background and leaves the pulse running.
 */
using UnityEngine;
using System.Collections;

public class RedScreenController : MonoBehaviour {

	public UISprite sprite;
	public UIPanel bg;
	
	void Start () {}

	void OnEnable () {
		GameEventManager.cellClick += HideBlackBack;
	}

	void OnDisable () {
		GameEventManager.cellClick -= HideBlackBack;
	}

	void HideBlackBack (int x, int y) {
		HideBG ();
	}

	Coroutine cor;
	public void Show () {
		// Stopping any running pulse first keeps two coroutines from writing alpha at once.
		if (cor != null)
			StopCoroutine (cor);
		cor = StartCoroutine (IEAnimateAlpha ());
		EnableCollider ();
		ShowBG ();
	}

	IEnumerator IEAnimateAlpha () {
		while (true) {
			for (int i = 1; i < 31; i++) {
				sprite.alpha = i * 0.012f;
				yield return new WaitForSeconds (0.03f * Time.timeScale);
			}
			
			for (int i = 30; i > 0; i--) {
				sprite.alpha = i * 0.012f;
				yield return new WaitForSeconds (0.03f * Time.timeScale);
			}
		}
	}

	public void Hide () {
		if (cor != null)
			StopCoroutine (cor);
		sprite.alpha = 0;
		DisableCollider ();
		HideBG ();
	}

	void EnableCollider () { sprite.GetComponent<BoxCollider> ().enabled = true; }

	void DisableCollider () { sprite.GetComponent<BoxCollider> ().enabled = false; }

	void ShowBG () { bg.alpha = 1; }

	void HideBG () { bg.alpha = 0; }
}
