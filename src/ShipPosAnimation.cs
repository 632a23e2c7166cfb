/*
 * Starts each listed button at 0.9 scale, then after 0.2 s springs each one to full size,
 * staggered by (i+1)/15 seconds.
 */
using UnityEngine;
using System.Collections;

public class ShipPosAnimation : MonoBehaviour
{

	public Transform[] 		but;

	private Vector3[] 		pos;

	IEnumerator Start ()
	{
		pos = new Vector3[but.Length];

		for (int i = 0; i < but.Length; i++)
		{
			but [i].localScale = 0.9f * Vector3.one;
		}

		yield return new WaitForSeconds (0.2f);

		for (int i = 0; i < but.Length; i++)
		{
			// For example, button 0 waits about 0.067 s and button 2 waits 0.2 s.
			LeanTween.scale (but[i].gameObject, Vector3.one, 0.8f).setEase (LeanTweenType.easeOutElastic).setDelay ((i + 1f)/15);
		}
	}
}
