/*
 * Shakes this object forever. After a random pause of 3 to 7 seconds, it shakes diagonally eight
 * times for 0.07 s each, then snaps back to its starting local position.
 */
using UnityEngine;
using System.Collections;

public class NoAdsMenuAnimator : MonoBehaviour 
{
	GameObject _g;

	IEnumerator Start ()
	{
		Vector3 startPos = transform.localPosition;
		float delay = 0.07f;

		_g = gameObject;

		float startRotZ = _g.transform.localEulerAngles.z;

		while (true) 
		{
			bool forward = true;

			yield return new WaitForSeconds (UnityEngine.Random.Range (3f, 7f));

			for (int i = 0; i < 8; i++) 
			{
				// Alternates between the offsets (-3, 3) and (3, -3) around the start position.
				float mult = forward ? -3f : 3f;

				LeanTween.moveLocal (_g, startPos + new Vector3 (mult, -mult, 0f), delay);

				forward = !forward;

				yield return new WaitForSeconds (delay);
			}

			_g.transform.localPosition = startPos;

		}
	}

}
