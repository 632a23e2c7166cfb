/*
 * Pulses two star sprites in opposite phase. star2 starts 25 narrower than star1, and each
 * 0.7-second half-cycle shrinks one while the other grows, then they swap. For example, with width
 * 100, star1 goes 100→75 while star2 goes 75→100.
 */
using System.Collections;
using UnityEngine;

public class GetBonusButton : MonoBehaviour
{
	public GameObject star1;

	public GameObject star2;

	private int startwidth;

	private int step = 25;

	private float timeAnimation = 0.7f;

	private void Start()
	{
		startwidth = star1.GetComponent<UI2DSprite>().width;
		star2.GetComponent<UI2DSprite>().width = startwidth - step;
		StartCoroutine(IE_ScaleStar());
	}

	private IEnumerator IE_ScaleStar()
	{
		LeanTween.value(star1, ScaleStar1, startwidth, startwidth - step, timeAnimation).setEase(LeanTweenType.easeInOutSine);
		LeanTween.value(star2, ScaleStar2, startwidth - step, startwidth, timeAnimation).setEase(LeanTweenType.easeInOutSine);
		yield return new WaitForSeconds(timeAnimation);
		LeanTween.value(star1, ScaleStar1, startwidth - step, startwidth, timeAnimation).setEase(LeanTweenType.easeInOutSine);
		LeanTween.value(star2, ScaleStar2, startwidth, startwidth - step, timeAnimation).setEase(LeanTweenType.easeInOutSine);
		yield return new WaitForSeconds(timeAnimation);
		// Restarting as a new coroutine repeats the cycle until the GameObject is deactivated or
		// destroyed.
		StartCoroutine(IE_ScaleStar());
	}

	private void ScaleStar1(float _val)
	{
		// The tweened float is truncated to an int width.
		star1.GetComponent<UI2DSprite>().width = (int)_val;
	}

	private void ScaleStar2(float _val)
	{
		star2.GetComponent<UI2DSprite>().width = (int)_val;
	}
}
