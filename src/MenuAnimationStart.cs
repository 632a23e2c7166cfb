/*
 * Plays the main menu intro: the loading bar fills, the background noise fades in, the top panels
 * slide into place and the buttons pop in. While the static endAnimation flag is true, Start skips
 * everything and leaves the menu as it is. AnimateStart runs the sequence and only sets a target
 * fill and speed. Update eases the bar toward that target every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuAnimationStart : MonoBehaviour
{

	/// <summary>
	/// Static, so it is shared by every instance and outlives scene loads; once true, Start leaves
	/// the layout untouched.
	/// </summary>
	public static bool endAnimation;

	public UISprite loadingTop;
	public UITexture bgNoise;
	public Transform topPanelBig;
	public Transform topPanelTop;
	public Transform butPlay;
	public Transform butOptions;
	public Transform butShop;
	public Transform butHarbour;
	public Transform butAchieve;
	public Transform butLeaderboard;
	public Transform butRemoveAds;

	/// <summary>
	/// Target fill for the loading bar; Update lerps toward it, so the coroutine never writes
	/// fillAmount directly.
	/// </summary>
	private static float currentVal;
	private float positionPlayBut = -300f;
	private float currentSpeed = 3f;
	
	void Start ()
	{
		if (endAnimation)
			return;
		
		// Puts each animated element at its start point: bar empty, noise transparent, panels
		// raised, play button far below, side buttons at zero scale.
		currentVal = 0f; 
		loadingTop.fillAmount = 0f;

		bgNoise.color = new Color (1f,1f,1f,0f);
		topPanelBig.localPosition = 200f*Vector3.up;
		topPanelTop.localPosition = 110f*Vector3.up;
		butPlay.localPosition = - 1500f*Vector3.up;

		butAchieve.localScale = Vector3.zero;
		butHarbour.localScale = Vector3.zero;
		butOptions.localScale = Vector3.zero;
		butRemoveAds.localScale = Vector3.zero;
		butLeaderboard.localScale = Vector3.zero;

		StartCoroutine (AnimateStart ());

		// Set right after the coroutine is launched, so only a Start that finds the flag false
		// runs the intro.
		endAnimation = true;
	}

	IEnumerator AnimateStart ()
	{

		float loadingTime = 1f;
		float topTopTime = 1f;
		float topBigTime = 1f;
		float butMoveTime = 0.7f;

		StartCoroutine (ShowSmooth (bgNoise, loadingTime));

		// Roughly five steps with targets 0, 0.2, 0.4, 0.6 and 0.8, each lasting loadingTime/5 =
		// 0.2 s, with an integer lerp speed from 2 to 5 for each step.
		for (float i = 0; i < 1f; i+=0.2f) 
		{
			currentVal = i; 

			currentSpeed = 1f * Random.Range (2,6);

			yield return new WaitForSeconds (loadingTime/5); 
		}

		// Snaps the target to full and raises the speed so the bar finishes quickly.
		currentVal = 1f;
		currentSpeed = 10f;

		LeanTween.moveLocalY (topPanelTop.gameObject, 80f, topTopTime).setEase (LeanTweenType.easeInOutSine);
		// Waits only half the small panel's tween, so the big panel starts moving while the small
		// one is still sliding.
		yield return new WaitForSeconds (topTopTime*0.5f);
		LeanTween.moveLocalY (topPanelBig.gameObject, -25f, topBigTime).setEase (LeanTweenType.easeInOutSine);
		yield return new WaitForSeconds (topBigTime);

		LeanTween.moveLocalY (butPlay.gameObject, positionPlayBut, butMoveTime).setEase (LeanTweenType.easeOutBack);
		LeanTween.scale (butAchieve.gameObject, Vector3.one, butMoveTime).setEase (LeanTweenType.easeOutBack).setDelay (0.4f);
		LeanTween.scale (butHarbour.gameObject, Vector3.one, butMoveTime).setEase (LeanTweenType.easeOutBack).setDelay (0.6f);

		// When no-ads is recorded as 1, the remove-ads button stays at zero scale. Otherwise it
		// pops in, and its Animator is switched on after the pop time plus one second.
		if (AppInfo.GetNoAds () == 1)
		{

		} else{
			LeanTween.scale (butRemoveAds.gameObject, Vector3.one, butMoveTime).setEase (LeanTweenType.easeOutBack).setDelay (0.6f);
			StartCoroutine (DelayStartAnimationRemoveAds (butMoveTime + 1));
		}

		LeanTween.scale (butOptions.gameObject, Vector3.one, butMoveTime).setEase (LeanTweenType.easeOutBack).setDelay (1f);
		LeanTween.scale (butLeaderboard.gameObject, Vector3.one, butMoveTime).setEase (LeanTweenType.easeOutBack).setDelay (1f);

		yield return new WaitForSeconds (butMoveTime);
		
		yield return new WaitForFixedUpdate ();
	}

	/// <summary>
	/// Waits the given number of seconds, then enables the remove-ads button's Animator.
	/// </summary>
	IEnumerator DelayStartAnimationRemoveAds(float _delay)
	{
		yield return new WaitForSeconds (_delay);
		butRemoveAds.GetComponent<Animator> ().enabled = true;
	}

	IEnumerator ScalePlay (GameObject obj)
	{
		float delay = 0.6f;

		while (true) 
		{
			LeanTween.scale (obj, Vector3.one*1.05f, delay).setEase (LeanTweenType.easeInOutSine);
			yield return new WaitForSeconds (delay);
			LeanTween.scale (obj, Vector3.one*1f, delay).setEase (LeanTweenType.easeInOutSine);
			yield return new WaitForSeconds (delay);
		}
	}

	/// <summary>
	/// Raises the widget's alpha from 0 in steps of 0.05, one step every time/20 seconds, so the
	/// fade takes about the given time and stops just short of 1.
	/// </summary>
	IEnumerator ShowSmooth (UIWidget spr, float time)
	{
		for (float i = 0; i < 1f; i+=0.05f) 
		{
			spr.color = new Color (1f,1f,1f, i);
			yield return new WaitForSeconds (time/20);
		}
		yield return new WaitForFixedUpdate ();
	}

	void Update ()
	{
		// Frame-rate-scaled lerp: each frame closes speed*deltaTime of the remaining gap. At speed
		// 10 and 60 fps that is about a sixth of the gap per frame.
		loadingTop.fillAmount = Mathf.Lerp (loadingTop.fillAmount, currentVal, currentSpeed * Time.deltaTime);
	}
}
