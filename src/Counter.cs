/*
 * Counts seconds in a coroutine and sets the shared canShow flag once the count passes a
 * configured limit. Subscribed events reset the count and track purchase state. A show request
 * raises the cat event only when canShow is true and no purchase is in progress.
 */
using UnityEngine;
using System.Collections;
using SA.CrossPlatform.App;
public class Counter : MonoBehaviour {
    public static Counter Instance;

    private int elapsedSeconds=0;

    public static bool canShow;
    public static bool isPurchasingNow;


    private int maxCount=60;

    void Start()
    {
        if (Instance == null)
            Counter.Instance = this;

        canShow = true;
        elapsedSeconds = 0;

        // Replaces the default 60 with the config value, so the window is allowed from the tick
        // where elapsedSeconds exceeds it.
        maxCount = GCCconfigsHandler.GetParamConfigToInt("timerValue");
        StartCoroutine(MyCounter());
    }

    void OnEnable(){
		GameEventManager.showNoadsWindow += ShowWindow;
        GameEventManager.cancelCat += ResetCounter;
        GameEventManager.resetCounter += ForceResetCounter;
        AMEvents.Ad.Interstitial.Closed += ResetCounter;
        GameEventManager.isPurchasingNow += SetIsPurchasingNow;
        GameEventManager.isNOTPurchasingNow += SetIsNOTPurchasingNow;

    }

    void OnDisable(){
        GameEventManager.showNoadsWindow -= ShowWindow;
        GameEventManager.cancelCat -= ResetCounter;
        GameEventManager.resetCounter -= ForceResetCounter;
        AMEvents.Ad.Interstitial.Closed -= ResetCounter;
        GameEventManager.isPurchasingNow -= SetIsPurchasingNow;
        GameEventManager.isNOTPurchasingNow -= SetIsNOTPurchasingNow;
        
    }

    void SetIsPurchasingNow()
    {
        isPurchasingNow = true;
    }

    void SetIsNOTPurchasingNow()
    {
        isPurchasingNow = false;
    }

    void ShowWindow()
    {
        if (canShow)
        {
            if (!isPurchasingNow)
            {
                GameEventManager.SendShowCat();
                Debug.Log("Cat Showing");
            }
            else
            {
                Debug.Log("Cant show NOADSWINDOW because of isPurchasingNow");
            }
        }
        else
        {
			// Seconds left is maxCount minus elapsedSeconds, e.g. maxCount 60 and elapsedSeconds 45 logs 15.
			Debug.Log("Cant show NOADSWINDOW because of seconds left: "+ (maxCount-elapsedSeconds));
        }
    }

    public void ForceResetCounter()
    {
        elapsedSeconds = 0;
        Debug.Log("FORCE reset Counter to 0");
    }


    public void ResetCounter()
    {
        // While still counting down, a cat cancel or interstitial close leaves the count running,
        // unlike ForceResetCounter.
        if (canShow)
        {        
            elapsedSeconds = 0;
            Debug.Log("Reset Counter to 0");
        }
    }

    private bool CheckCanShow(int seconds)
    {
        // Strictly greater: with maxCount 60, second 60 gives false and second 61 gives true.
        if (seconds > maxCount)
            return true;
        else
            return false;
    }



    IEnumerator MyCounter()
    {
        while (true)
        {
            

            // elapsedSeconds is incremented before the first wait, so the first tick happens immediately
            // at Start.
            elapsedSeconds++;

            // The first tick sets elapsedSeconds to 1, so the true set in Start turns false at
            // once unless maxCount is below 1.
            canShow = CheckCanShow(elapsedSeconds);
            yield return new WaitForSeconds(1);
        }
    }


}
