/*
 * Runs a rate-us prompt whose show time persists in PlayerPrefs. Start sets the labels, lights the
 * first four stars and loads the next allowed show time. Update keeps the static Ready flag
 * current against that time. ShowRateUsWindow opens the window only when no rating is stored and
 * Ready holds. Star clicks set currentStar, and Rate acts on it, stores "isRateUs" = 1 and shows
 * the thanks window. Closing any window shrinks every screen blocker.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;



public class RateUsController : MonoBehaviour
{
	public static bool showRateUs;

	public GameObject RateUsWindow;
	public GameObject GoogleThanksWindow;

	public static bool isShowRateUs;
	public static bool isOpenRateUs;
	public static bool isDelayToShowWindow = false;

	public UILabel rateUsLabel, closeLabel, laterLabel, thanksLabel, feedbackLabel, rateBtnLabel;
	public RateUsScreenBlocker[] screenBlockers;

	private bool clickToRateUs;
	private int countStarOnStart;

	private int currentStar;
	private DateTime currentDate;
	private DateTime DateNextDay;
	private TimeSpan TimeSpanDate;
	/// <summary>
	/// Hours that Later adds before the window may show again.
	/// </summary>
	private float timerToNextShow = 24f;
	public static bool Ready = false;

	public List<RateUsStarId> stars = new List<RateUsStarId>();
	void Start()
	{
		isOpenRateUs = false;
		isDelayToShowWindow = false;

		countStarOnStart = 4;
		currentStar = countStarOnStart;
		clickToRateUs = false;

		rateUsLabel.text = Words.rateUs;
		laterLabel.text = Words.later;
		thanksLabel.text = Words.thanks;
		closeLabel.text = Words.close;
		feedbackLabel.text = Words.opinion;
		rateBtnLabel.text = Words.rateUs;

		EnableStarOnStart();

		currentDate = DateTime.Now;
		// With no stored key the default is DateTime's default value, which is earlier than now,
		// so Ready is true on first launch.
		DateNextDay = DateTime.Parse(PlayerPrefs.GetString("LimitForNextShow", DateNextDay.ToString()));

		TimeSpanDate = currentDate.Subtract(DateNextDay);
		Ready = DateNextDay.CompareTo(DateTime.Now) <= 0;
	}


	void Update()
	{
		TimeSpanDate = currentDate.Subtract(DateTime.Now);
		// Rechecked each frame, so Ready turns true once the stored limit passes while the scene
		// is running.
		Ready = DateNextDay.CompareTo(DateTime.Now) <= 0;
		RefreshReady();
	}


	private void RefreshReady()
	{
		Ready = DateNextDay.CompareTo(DateTime.Now) <= 0;
	}

	void EnableStarOnStart()
	{
		for (int i = 0; i < countStarOnStart; i++)
		{
			// Index-based, so stars needs at least countStarOnStart (4) entries; child 0's sprite
			// alpha marks a star as filled.
			stars[i].gameObject.transform.GetChild(0).GetComponent<UI2DSprite>().alpha = 1;
		}
	}

	public void ShowRateUsWindow()
	{
		if (PlayerPrefs.GetInt("isRateUs") != 1 && Ready)
		{
			isOpenRateUs = true;
			RateUsWindow.SetActive(true);
			AnalyticsEvent.Send("Rate Us Popup", "Rate Us", "Show");
		}
	}

	IEnumerator DelayShowWindow()
	{
		yield return new WaitForSeconds(60);
		isDelayToShowWindow = false;
	}

	void UnBlock()
	{
		for (int i = 0; i < screenBlockers.Length; i++)
		{
			screenBlockers[i].Disable();
		}
	}

	public void Rate()
	{
		// Three or more stars opens the store page; one or two closes the window and shows the
		// improvement text instead.
		if (currentStar > 2)
		{
			print(">2");
			feedbackLabel.text = Words.opinion;
			Application.OpenURL("http://play.google.com/store/apps/details?id=" + Application.identifier);
			// The window closes one second later through RateLaterDelay instead of right away.
			StartCoroutine(RateLaterDelay());
		}
		else
		{
			RateLater();
			feedbackLabel.text = Words.makeBetter;
			print("<2");
		}
		OpenThanksWindow();
		AnalyticsEvent.Send("Rate Us Popup", "Stars", currentStar.ToString());
		// Once set, ShowRateUsWindow never opens again and blockers disable themselves in Start.
		PlayerPrefs.SetInt("isRateUs", 1);
	}

	public void Later()
	{
		// For example, calling this at 10:00 stores 10:00 the next day, and Ready stays false
		// until then.
		DateNextDay = DateTime.Now.AddHours(timerToNextShow);
		PlayerPrefs.SetString("LimitForNextShow", DateNextDay.ToString());
		CloseThanksWindow();
		UnBlock();
	}

	public void RateUs(GameObject _star)
	{
		FillStars(_star.GetComponent<RateUsStarId>().starId);
		currentStar = _star.GetComponent<RateUsStarId>().starId;
	}

	IEnumerator RateLaterDelay()
	{
		clickToRateUs = true;
		yield return new WaitForSeconds(1);
		RateLater();
	}

	void FillStars(int _countStar)
	{
		foreach (RateUsStarId star in stars)
		{
			star.transform.GetChild(0).GetComponent<UI2DSprite>().alpha = 0;
			// Clicking the star with starId 3 lights every star whose starId is 3 or less and
			// clears the rest.
			if (_countStar >= star.starId)
			{
				star.transform.GetChild(0).GetComponent<UI2DSprite>().alpha = 1;
			}
		}
	}

	public void RateLater()
	{
		RateUsWindow.SetActive(false);
		UnBlock();
	}

	public void OpenThanksWindow()
	{
		GoogleThanksWindow.SetActive(true);
	}

	public void CloseThanksWindow()
	{
		// Stays true for 60 seconds, until DelayShowWindow resets it.
		isDelayToShowWindow = true;
		StartCoroutine(DelayShowWindow());
		isOpenRateUs = false;
		RateUsWindow.SetActive(false);
		GoogleThanksWindow.SetActive(false);
		UnBlock();
	}
}
