/*
 * Drives a rewarded-video button. Every frame it reloads the saved start time from PlayerPrefs and
 * compares the elapsed UTC time with a two-minute cooldown. The button is enabled only when an ad
 * is ready and the cooldown is over. Pressing it through AhowAds shows the ad and saves a new
 * start time. The ad network's Success event then grants gold from config and clears the static
 * canShowBanner flag for a few seconds. The copy named RewardOfGoldInGame runs only in 05_Game,
 * keeps its cooldown overlays hidden and scales its button in by tween once ready.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using System;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class RewardVideoButtonControl : MonoBehaviour
{
    public UILabel timeLabel;
    public UILabel rewardValueLabel;

    public UIButton buttonReward;

    public GameObject _off;
    public GameObject _offButton;

    bool videoReady;

    /// <summary>
    /// cooldown is built from these as 0 h 2 min.
    /// </summary>
    private const int HOUR = 0;
    private const int MINUTE = 2;

    private int rewardValue = 50;
    private float timeAfterReward = 5.0f;

    [SerializeField]
    public bool IsCooldown;

    /// <summary>
    /// Shared by all instances, reset to true in every Start, and false for timeAfterReward seconds
    /// after each reward.
    /// </summary>
    public static bool canShowBanner = true;

    DateTime startTime;
    TimeSpan elapsedTime;

    TimeSpan cooldown;

    public static bool isPlayReward = false;

    void Start()
    {
        canShowBanner = true;
        isPlayReward = false;
        // The in-game copy shows only inside 05_Game, starts hidden, and pops in through
        // ShowRewardButton.
        if (gameObject.name == "RewardOfGoldInGame")
        {
            if (SceneManager.GetActiveScene().name != "05_Game")
            {
                gameObject.SetActive(false);
            }
            else
            {
                CheckButtonOnScene();
                print("check reward");
                buttonReward.transform.localScale = new Vector2(0, 0);
                StartCoroutine(ShowRewardButton());
            }
        }
        // Replaces the default of 50 with the remote config value before any reward can be
        // granted.
        rewardValue = GCCconfigsHandler.GetParamConfigToInt("rewardValue");

        Debug.Log("reward count=" + rewardValue);

        cooldown = new TimeSpan(HOUR, MINUTE, 0);

        // With no saved key the string "0" becomes tick 0 (year 1), so the elapsed time is huge
        // and no cooldown applies.
        ReadTimestamp("videotimerstart");
    }

    IEnumerator ShowRewardButton()
    {
        // Polls every 30 s and restarts itself while the button is not ready, so the wait repeats
        // until an ad is loaded and the cooldown ends; once ready, the pop-in plays only in
        // 05_Game and only while the button is still at scale zero.
        yield return new WaitForSeconds(30);
        if (ButtonReady())
        {
            if (SceneManager.GetActiveScene().name == "05_Game")
            {
                if (GameObject.Find("RewardOfGoldInGame/rewardButtonInGame").transform.localScale.x == 0)
                {
                    LeanTween.value(gameObject, ScaleRewardButton, 0, 1, 0.5f).setEase(LeanTweenType.easeInOutSine);
                }
            }
        }
        else
        {
            StartCoroutine(ShowRewardButton());
        }
    }
    void CheckButtonOnScene()
    {
        _offButton.SetActive(false);
        _off.SetActive(false);
        rewardValueLabel.gameObject.SetActive(false);
        timeLabel.gameObject.transform.parent.gameObject.SetActive(false);
    }
    void OnEnable()
    {
        AMEvents.Ad.RewardedVideo.Ready += RewardReadyHandler;
        AMEvents.Ad.RewardedVideo.Success += AddReward;

        // Readiness is re-read here because the Ready event may have fired while this object was
        // disabled and unsubscribed.
        videoReady = AMEvents.Ad.RewardedVideo.IsReady();

    }


    void OnDisable()
    {
        AMEvents.Ad.RewardedVideo.Ready -= RewardReadyHandler;
        AMEvents.Ad.RewardedVideo.Success -= AddReward;
    }

    void RewardReadyHandler()
    {
        videoReady = true;
    }

    void Update()
    {
        // Reloaded every frame from the shared key, so a start time written by another instance is
        // picked up here as well.
        ReadTimestamp("videotimerstart");
        elapsedTime = DateTime.UtcNow - startTime;

        if (elapsedTime >= cooldown)
            IsCooldown = false;
        else
            IsCooldown = true;

        SetButtonInteract();
        SetState();
    }

    private bool IsVideoReady()
    {
        return videoReady;
    }

    public bool ButtonReady()
    {
        return IsVideoReady() & !IsCooldown;
    }

    private void SetButtonInteract()
    {
        bool cond = ButtonReady();
        // Only the UIButton component is toggled; the in-game copy never shows the _offButton
        // overlay.
        buttonReward.enabled = cond;
        if (gameObject.name != "RewardOfGoldInGame")
            _offButton.SetActive(!cond);
    }
    void ScaleRewardButton(float _val)
    {
         GameObject.Find("RewardOfGoldInGame/rewardButtonInGame").transform.localScale = new Vector2(_val, _val);
    }
    private void SetState()
    {
        if (IsCooldown == false)
        {
            _off.SetActive(false);
        }
        else
        {
            if (gameObject.name != "RewardOfGoldInGame")
            {
                _off.SetActive(true);
                // Example: 45 s elapsed on the 2 min cooldown gives 02:00 minus 00:45, shown as
                // 00:01:15.
                timeLabel.text = GetTime(elapsedTime);
            }
        }
    }

    public void AhowAds()
    {
        if (IsCooldown == false)
        {
            isPlayReward = true;

            Debug.Log("покажи рекламы!");

            AMEvents.Ad.RewardedVideo.Show();

            cooldown = new TimeSpan(HOUR, MINUTE, 0);

            // The cooldown starts when the ad is requested, not when it ends, and is written to
            // PlayerPrefs so it survives a restart.
            StartTime();

            videoReady = AMEvents.Ad.RewardedVideo.IsReady();

            GameEventManager.ActivateCoinsLabelCounter();

            if (GameObject.Find("RewardOfGoldInGame") != null)
            {
                // Hides the in-game button and restarts its 30 s polling so it pops in again after
                // the new cooldown.
                GameObject.Find("RewardOfGoldInGame/rewardButtonInGame").transform.localScale = new Vector2(0, 0);
                StartCoroutine(ShowRewardButton());
            }
        }
    }

    private void AddReward(int count)
    {
        isPlayReward = false;
        
        // Grants the configured rewardValue; the count passed by the event is not used.
        AppInfo.AddGold(rewardValue);
        GameEventManager.ActivateCoinsLabelCounter();

        canShowBanner = false;
        StartCoroutine(TimeNoBannerAfterReward());

        Debug.Log("gold add " + rewardValue);       
    }

    void StartTime()
    {
        startTime = DateTime.UtcNow;
        WriteTimestamp("videotimerstart");
    }

    private string GetTime(TimeSpan time)
    {
        TimeSpan t = cooldown - time;

        return string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
    }

    private void ReadTimestamp(string key)
    {
        long value = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
        // The stored number is DateTime.ToBinary output, so FromBinary restores both ticks and
        // kind.
        startTime = DateTime.FromBinary(value);
    }

    private void WriteTimestamp(string key)
    {
        PlayerPrefs.SetString(key, startTime.ToBinary().ToString());
    }

    IEnumerator TimeNoBannerAfterReward()
    {
        yield return new WaitForSeconds(timeAfterReward);
        canShowBanner = true;
    }
}
