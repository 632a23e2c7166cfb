using ZalreLia.Appodeal;
using System;
using System.Collections.Generic;
using UnityEngine;

public class BonusForRewardController : MonoBehaviour
{
    public delegate void Alert();

    public static BonusForRewardController Instance;

    /// <summary>
    /// Static flag set true when Show opens the panel and false again in Hide.
    /// </summary>
    public static bool isShowBonusWindow = false;

    public static event Alert showPanel;

    public static event Alert hidePanel;

    public static event Alert getBonus;

    public static event Alert activeBonusEvent;

    /// <summary>
    /// Static and persisted as currentRewardId; it is the step shown on the bar, from 0 up to
    /// maxCountShowingAds - 1, which is 9 with the default of 10.
    /// </summary>
    public static int countShowingAds = 0;

    public int maxCountShowingAds = 10;

    /// <summary>
    /// Index into catchBonusOnStep of the next reward to claim; it is not stored in PlayerPrefs, so
    /// it starts at 0 each time the component is created.
    /// </summary>
    private int currentIdBonus = 0;

    private int countToNextBonus = 0;

    public GameObject bonusRootPanel;

    public GameObject closeButton;

    public GameObject showRewardButton;

    public GameObject getBonusButton;

    public UILabel rewardDescriptionLabel;

    public UILabel watchVideoLabel;

    public UILabel getBonusLabel;

    public UI2DSprite barFillSprite;

    public List<GameObject> bonusList;

    public Sprite unactiveSprite;

    public Sprite activeSprite;

    public GameObject lockSprite;

    public Sprite lockButtonSprite;
    public Sprite activeButtonSprite;

	/// <summary>
	/// Index of the reward pack that GetBonus grants, set by ActivateBonus when the step matches an
	/// entry of catchBonusOnStep.
	/// </summary>
	private int activeBonus = 0;

    public List<GameObject> measureElements;

    /// <summary>
    /// Steps of countShowingAds that unlock a reward; the position in this list is the pack id
    /// passed to Bonus, e.g. step 6 unlocks pack 2.
    /// </summary>
    private List<int> catchBonusOnStep = new List<int>() { 2, 4, 6, 9 };

    public Color inactiveColor;

    private int resetProgressInSeconds;

    /// <summary>
    /// Turned into 86400 seconds by ResetTimerInStart.
    /// </summary>
    protected float resetProgressInHours = 24f;

    private int progressStartAt;

    private void Start()
    {
        ResetTimerInStart();
        // GetInt returns 0 for a missing key, so either branch yields the saved count or 0; after
        // ResetTimerInStart has expired progress this reads 0.
        if (PlayerPrefs.GetInt("currentRewardId") != 0)
        {
            countShowingAds = PlayerPrefs.GetInt("currentRewardId");
        }
        else
        {
            countShowingAds = 0;
        }
        Color newCol;
        // Replaces any inspector value of inactiveColor; if parsing fails, the inspector value
        // stays.
        if (ColorUtility.TryParseHtmlString("#001E31FF", out newCol))
        {
            inactiveColor = newCol;
        }
        // The first instance claims Instance and is kept across scene loads; a later copy, from
        // the scene loaded again, destroys itself so that only one reacts to the static events.
        DontDestroyOnLoad(gameObject);
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        watchVideoLabel.text = Words.watchVideo;
        getBonusLabel.text = Words.getBonus;
        getBonusButton.SetActive(false);
        CheckToNextBonus();
    }

    private void OnEnable()
    {
        showPanel += new Alert(Show);
        hidePanel += new Alert(Hide);
        // Each closed interstitial tries to open the panel again, and CommercialReady unlocks the
        // watch button.
        AMEvents.Ad.Interstitial.Closed += new System.Action(Show);
        AMEvents.Ad.Interstitial.CommercialReady += new System.Action(EnableShowInterstitialButton);
        activeBonusEvent += new Alert(ShowGetButton);
    }

    private void OnDisable()
    {
        showPanel -= new Alert(Show);
        hidePanel -= new Alert(Hide);
        AMEvents.Ad.Interstitial.Closed -= new System.Action(Show);
        activeBonusEvent -= new Alert(ShowGetButton);
        AMEvents.Ad.Interstitial.CommercialReady -= new System.Action(EnableShowInterstitialButton);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.I))
        {
            Show();
        }
    }

    /// <summary>
    /// Swaps both the shown sprite and the UIButton normal sprite, so the button keeps the active
    /// look when it returns to its normal state.
    /// </summary>
    private void EnableShowInterstitialButton()
    {
        showRewardButton.GetComponent<UIButton>().enabled = true;
        showRewardButton.GetComponent<BoxCollider>().enabled = true;
        lockSprite.SetActive(false);
        showRewardButton.GetComponent<UI2DSprite>().sprite2D = activeButtonSprite;
        showRewardButton.GetComponent<UIButton>().normalSprite2D = activeButtonSprite;
    }

    private void DisableShowInterstitialButton()
    {
        showRewardButton.GetComponent<UIButton>().enabled = false;
        showRewardButton.GetComponent<BoxCollider>().enabled = false;
        lockSprite.SetActive(true);
        showRewardButton.GetComponent<UI2DSprite>().sprite2D = lockButtonSprite;
        showRewardButton.GetComponent<UIButton>().normalSprite2D = lockButtonSprite;
    }

    /// <summary>
    /// Reward state: the close and watch buttons are hidden until the reward is taken.
    /// </summary>
    private void ShowGetButton()
    {
        closeButton.SetActive(false);
        getBonusButton.SetActive(true);
        showRewardButton.SetActive(false);
    }

    private void ShowWatchBannerButton()
    {
        closeButton.SetActive(true);
        getBonusButton.SetActive(false);
        showRewardButton.SetActive(true);
    }

    public void GetBonus()
    {
        SendGetBonus();
        Bonus(activeBonus);
        ShowWatchBannerButton();
        GameEventManager.SendUpdateView();
        // Marks the step just claimed, e.g. key catchThisBonus6 for step 6.
        PlayerPrefs.SetInt("catchThisBonus" + countShowingAds, 1);
        currentIdBonus++;
        // With the default of 10, claiming at step 9 (the last entry of catchBonusOnStep) starts
        // the track over.
        if (countShowingAds >= maxCountShowingAds - 1)
        {
            ResetAll();
        }
        CheckToNextBonus();
    }

    public void ShowInterstitial()
    {
        // Raises SendForceShowFSBanner, then locks the button until the next CommercialReady event
        // unlocks it.
        GameEventManager.SendForceShowFSBanner();
        DisableShowInterstitialButton();
    }

    public void Show()
    {
        if (BannerImpressionShower.isComercialReady)
        {
            // With 10, only counts 0 to 8 advance, so the track tops out at step 9, and later Show
            // calls do nothing until GetBonus resets it.
            if (countShowingAds < maxCountShowingAds - 1)
            {
                bonusRootPanel.SetActive(true);
                isShowBonusWindow = true;
                EnableShowInterstitialButton();
                countShowingAds++;
                PlayerPrefs.SetInt("currentRewardId", countShowingAds);
                // Runs before ActivateBonus so that, on a reward step, the activeBonusEvent it
                // fires can switch to the get-bonus state; in the reverse order the watch button
                // would come back.
                ShowWatchBannerButton();
                ActivateBonus(countShowingAds);
                CalculateFill();
                AnalyticsEvent.Send("adsBonus.Show", "count", countShowingAds.ToString());
                if (GetTime() > progressStartAt + resetProgressInSeconds)
                {
                    progressStartAt = GetTime();
                    PlayerPrefs.SetInt("progressStartAt", progressStartAt);
                }
                CheckToNextBonus();
            }
        }
        else
        {
            // Without a ready commercial the panel is left as it was and only the watch button is
            // locked.
            DisableShowInterstitialButton();
        }
    }

    /// <summary>
    /// Returns the track to step 0 and relights segment 0 the way ActivateBonus(0) would, so
    /// measureElements must not be empty.
    /// </summary>
    private void ResetAll()
    {
        currentIdBonus = 0;
        progressStartAt = GetTime();
        PlayerPrefs.SetInt("progressStartAt", progressStartAt);
        countShowingAds = 0;
        PlayerPrefs.SetInt("currentRewardId", countShowingAds);
        CalculateFill();
        for (int i = 0; i < measureElements.Count; i++)
        {
            measureElements[i].GetComponent<UI2DSprite>().color = inactiveColor;
        }
        measureElements[0].GetComponent<UI2DSprite>().color = new Color(1f, 1f, 1f, 1f);
        StopAnimation();
        for (int j = 0; j < catchBonusOnStep.Count; j++)
        {
            PlayerPrefs.SetInt("catchThisBonus" + j, 0);
        }
    }

    public void Hide()
    {
        isShowBonusWindow = false;
        bonusRootPanel.SetActive(false);
    }

    /// <summary>
    /// Each static raiser checks for null, since invoking an event with no subscribers would throw
    /// a NullReferenceException.
    /// </summary>
    public static void SendShowPanel()
    {
        if (showPanel != null)
        {
            showPanel();
        }
    }

    public static void SendHidePanel()
    {
        if (hidePanel != null)
        {
            hidePanel();
        }
    }

    public static void SendGetBonus()
    {
        if (getBonus != null)
        {
            getBonus();
        }
    }

    public static void SendActiveBonusEvent()
    {
        if (activeBonusEvent != null)
        {
            activeBonusEvent();
        }
    }

    private void CalculateFill()
    {
        // With the default of 10, step 4 gives 4 / 9 ≈ 0.44, and step 9 fills the bar completely.
        barFillSprite.fillAmount = (float)countShowingAds / (maxCountShowingAds - 1);
    }

    private void StopAnimation()
    {
        // Loops over catchBonusOnStep, so bonusList needs at least four entries, each with an
        // Animation component.
        for (int i = 0; i < catchBonusOnStep.Count; i++)
        {
            bonusList[i].GetComponent<Animation>().Stop();
        }
    }

    /// <summary>
    /// On a reward step it fires activeBonusEvent, stores the pack index, shows Words.youHaveBonus
    /// and plays only that bonus's animation. It then lights segments 0 to step and dims the rest;
    /// for example, step 4 lights five.
    /// </summary>
    private void ActivateBonus(int step)
    {
        StopAnimation();
        for (int i = 0; i < catchBonusOnStep.Count; i++)
        {
            if (step == catchBonusOnStep[i])
            {
                StopAnimation();
                SendActiveBonusEvent();
				activeBonus = i;
                rewardDescriptionLabel.text = Words.youHaveBonus;
                bonusList[i].GetComponent<Animation>().Play();
            }
        }
        for (int j = 0; j < measureElements.Count; j++)
        {
            if (j <= step)
            {
                measureElements[j].GetComponent<UI2DSprite>().color = new Color(1f, 1f, 1f, 1f);
            }
            else
            {
                measureElements[j].GetComponent<UI2DSprite>().color = inactiveColor;
            }
        }
    }

    /// <summary>
    /// Each AppInfo call is made with first argument 1, 2 and 3 in turn; pack 3 uses second
    /// argument 2, and any id other than 0 to 3 grants nothing.
    /// </summary>
    private void Bonus(int _currentBonus)
    {
        switch (_currentBonus)
        {
            case 0:
                AppInfo.AddBombs(1, 1);
                AppInfo.AddBombs(2, 1);
                AppInfo.AddBombs(3, 1);
                break;
            case 1:
                AppInfo.AddHomings(1, 1);
                AppInfo.AddHomings(2, 1);
                AppInfo.AddHomings(3, 1);
                break;
            case 2:
                AppInfo.AddHomings(1, 1);
                AppInfo.AddIntelligences(1, 1);
                AppInfo.AddHomings(2, 1);
                AppInfo.AddIntelligences(2, 1);
                AppInfo.AddHomings(3, 1);
                AppInfo.AddIntelligences(3, 1);
                break;
            case 3:
                AppInfo.AddBombs(1, 2);
                AppInfo.AddHomings(1, 2);
                AppInfo.AddIntelligences(1, 2);
                AppInfo.AddBombs(2, 2);
                AppInfo.AddHomings(2, 2);
                AppInfo.AddIntelligences(2, 2);
                AppInfo.AddBombs(3, 2);
                AppInfo.AddHomings(3, 2);
                AppInfo.AddIntelligences(3, 2);
                break;
        }
    }

    /// <summary>
    /// Next unclaimed step minus current step, e.g. currentIdBonus 1 at step 3 gives 4 - 3 = 1;
    /// past the last reward the field keeps its old value, and at 0 or below the label is left
    /// unchanged.
    /// </summary>
    private void CheckToNextBonus()
    {
        for (int i = 0; i < catchBonusOnStep.Count; i++)
        {
            if (currentIdBonus == i)
            {
                countToNextBonus = catchBonusOnStep[i] - countShowingAds;
            }
        }
        if (countToNextBonus > 0)
        {
            // Russian text gets the number with no trailing Words.countToNextBonus; other
            // languages get it appended.
            if (Application.systemLanguage == SystemLanguage.Russian)
            {
                rewardDescriptionLabel.text = Words.toNextBonus + countToNextBonus.ToString();
            }
            else
            {
                rewardDescriptionLabel.text = Words.toNextBonus + countToNextBonus.ToString() + Words.countToNextBonus;
            }
        }
    }

    /// <summary>
    /// Seconds since 08:00 UTC on 1 January 1970, floored; only differences between these values
    /// matter, so the offset cancels out.
    /// </summary>
    private int GetTime()
    {
        DateTime jan1st1970 = new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc);
        return (int)Math.Floor((DateTime.UtcNow - jan1st1970).TotalSeconds);
    }

    /// <summary>
    /// With now far above 86400, the test reads saved start &lt; now - 86400, which is also true
    /// for a missing key (0); e.g. 1,000,000,000 &lt; |86400 - 1,000,100,000| = 1,000,013,600, so
    /// progress resets.
    /// </summary>
    private void ResetTimerInStart()
    {
        resetProgressInSeconds = Mathf.FloorToInt(resetProgressInHours * 3600);
        if (PlayerPrefs.GetInt("progressStartAt") < Mathf.Abs(resetProgressInSeconds - GetTime()))
        {
            PlayerPrefs.SetInt("currentRewardId", 0);
            countShowingAds = 0;
            progressStartAt = GetTime();
            PlayerPrefs.SetInt("progressStartAt", progressStartAt);
        }
    }
}
