/*
 * A coroutine started in Start checks every 0.1 seconds whether the panel's world x is greater
 * than the camera's, and on each change of side it turns the panel and every message transform to
 * 180 or 0 degrees about the local y axis.
 */
using UnityEngine;
using System.Collections;

public class MessageSenderPanelRotator : MonoBehaviour {

	public Transform cameraTransform;
	public Transform panelTransform;
	public Transform[] messageTransforms;

	private bool prevLeft;
	private bool left = true;

	// Use this for initialization
	void Start () {
		StartCoroutine (IEUpdate ());
	}

	protected IEnumerator IEUpdate () {

		float targetAngle = 0;

		while (true) {
			left = panelTransform.position.x > cameraTransform.position.x;

			// prevLeft starts false, so the first pass rotates only when the panel is already past
			// the camera's x.
			if (prevLeft != left) {
				if (left) {
					targetAngle = 180;
				}
				else {
					targetAngle = 0;
				}
				RotatePanel (targetAngle);
				RotateMessages (targetAngle);
			}

			prevLeft = left;
			yield return new WaitForSeconds (0.1f);
		}
	}

	void RotatePanel (float angle) {
		panelTransform.localRotation = Quaternion.Euler (0, angle, 0);
	}

	void RotateMessages (float angle) {
		for (int i = 0; i < messageTransforms.Length; ++i) {
			messageTransforms [i].localRotation = Quaternion.Euler (0, angle, 0);
		}
	}
}
