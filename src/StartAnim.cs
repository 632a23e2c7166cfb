/*
 * When animate is set, hides this object by zero scale, waits delay seconds (2.5 by default), then
 * pops it to full size.
 */
using UnityEngine;
using System.Collections;

public class StartAnim : MonoBehaviour
{
	public bool animate = false;
	public float delay = 2.5f;

	IEnumerator Start ()
	{
		if (animate)
		{
			transform.localScale = Vector3.zero;
			yield return new WaitForSeconds (delay);
			LeanTween.scale (gameObject, Vector3.one, 0.5f).setEase (LeanTweenType.easeOutBack);
		}
		yield return new WaitForFixedUpdate ();
	}
}
