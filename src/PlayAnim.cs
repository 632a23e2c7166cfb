/*
 * Inserts a new PlayRoot object between this object and its parent, then pulses the root between
 * scale 1 and 1.1 every 0.6 seconds, forever.
 */
using UnityEngine;
using System.Collections;

public class PlayAnim : MonoBehaviour
{

	void Start ()
	{
		GameObject obj = new GameObject ("PlayRoot");
		// Parenting the root to this object first and zeroing its position places it exactly here
		// before it moves up to the old parent.
		obj.transform.parent = this.transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;

		obj.transform.parent = this.transform.parent;
		transform.parent = obj.transform;

		StartCoroutine (ScalePlay (obj));
	}

	IEnumerator ScalePlay (GameObject obj)
	{
		float delay = 0.6f;
		
		while (true) 
		{
			LeanTween.scale (obj, Vector3.one * 1.1f, delay).setEase (LeanTweenType.easeInOutSine);
			yield return new WaitForSeconds (delay);
			LeanTween.scale (obj, Vector3.one * 1f, delay).setEase (LeanTweenType.easeInOutSine);
			yield return new WaitForSeconds (delay);
		}
	}
}
