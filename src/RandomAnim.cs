/*
 * Wraps this object in a new RandomRoot parent. If the ships are still not ready two seconds after
 * start, it pulses that root between scale 1 and 1.1. A random-button event stops the pulse and
 * resets the root to scale 1.
 */
using UnityEngine;
using System.Collections;

public class RandomAnim : MonoBehaviour
{
	GameObject parent;
	Coroutine cor;

	IEnumerator Start ()
	{
		// Created under this object first so it takes this object's position, then moved up to the
		// old parent.
		parent = new GameObject ("RandomRoot");
		parent.transform.parent = this.transform;
		parent.transform.localScale = Vector3.one;
		parent.transform.localPosition = Vector3.zero;
		
		parent.transform.parent = this.transform.parent;
		transform.parent = parent.transform;

		yield return new WaitForSeconds (2f);

		if (!ShipPosController.isReady)
			cor = StartCoroutine (ScalePlay (parent.gameObject));
	}
	
	void OnEnable ()
	{
		GameEventManager.randomButClick += StopAnim;
	}
	
	void OnDisable ()
	{
		GameEventManager.randomButClick -= StopAnim;
	}
	
	IEnumerator ScalePlay (GameObject target)
	{
		float delay = 0.6f;
		
		while (true) 
		{
			LeanTween.scale (target, Vector3.one * 1.1f, delay).setEase (LeanTweenType.easeInOutSine);
			yield return new WaitForSeconds (delay);
			LeanTween.scale (target, Vector3.one * 1f, delay).setEase (LeanTweenType.easeInOutSine);
			yield return new WaitForSeconds (delay);
		}
	}
	
	void StopAnim ()
	{
		// If the pulse never started, cor is null and only the tween cancel and the scale reset
		// run.
		if (cor != null)
			StopCoroutine (cor);
		
		LeanTween.cancel (parent);
		parent.transform.localScale = Vector3.one;
	}

}
