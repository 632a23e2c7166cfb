/*
 * Shows the player's gold on a main label and on mirror labels, counting toward a new total and
 * reacting to purchases. A coroutine ticks every 0.1 s and eases the shown value toward newValue,
 * which ShowCount reads from AppInfo. Rises play a coin sound and pulse the label, while a drop
 * jumps straight to the total with a cash-out sound. AddGold changes only the stored amount, so
 * the display follows only after showCount is raised. Reaction flashes every label green or red.
 */
using UnityEngine;
using System.Collections;

public class CoinsController : MonoBehaviour 
{
    public UILabel mainLabel;
    public UILabel[] otherLabels;

    private float	currentValue;
    private int		newValue;
    private int		prev;
    
    private Color	defaultColor;
	private Vector3	defaultScale;

	void Start()
    {
        currentValue = AppInfo.GetGold();
        newValue = (int)currentValue;
        prev = newValue;
		
		defaultColor = mainLabel.color;
        defaultScale = mainLabel.transform.localScale;
        
        StartCoroutine(MyUpdate());
    }
    
    private IEnumerator MyUpdate()
    {
        float delay = 0.1f;
        GameObject labelGameObj = mainLabel.gameObject;
        int c;
		
        while (true)
        {
            // The delay also serves as the lerp factor, so each tick closes 10% of the remaining
            // gap. Counting from 0 toward 100, the shown values run 10, 19, 27 and so on, slowing
            // as they near the target until rounding lands on it.
            currentValue = Mathf.Lerp(currentValue, newValue, delay);
            c = Mathf.RoundToInt(currentValue);
            mainLabel.text = c.ToString();
            SetOtherLabels(c.ToString());
            
			// Comparing against the previous tick's rounded value makes every upward step play a
			// coin sound, and also pulse the label when no tween is already running on it.
			if (c > prev)
            {
                CoinsSoundPlay.instance.PlayCoins();
                
				if (!LeanTween.isTweening(labelGameObj))
				{
					LeanTween.scale(labelGameObj, new Vector3(1.1f, 1.1f, 1f), 0.1f).setEase(LeanTweenType.easeInExpo).setOnComplete(() =>
					{
						LeanTween.scale(labelGameObj, new Vector3(1f, 1f, 1f), 0.2f).setEase(LeanTweenType.easeOutExpo);
					});
				}
            }
			else if (c < prev)
			{
                CoinsSoundPlay.instance.PlayCashOut();
               // Snapping on a decrease shows the new total within one tick instead of counting
               // down.
               currentValue = newValue;
               c = newValue;
               mainLabel.text = c.ToString();
               SetOtherLabels(c.ToString());
			}
            
			prev = c;
            
			yield return new WaitForSeconds(delay);
        }
    }
    
	private void SetOtherLabels(string value)
	{
		for (int i = 0; i < otherLabels.Length; i++)
		{
			otherLabels[i].text = value;
		}
	}

	void SetOtherLabelsPositiveReaction()
	{
		for (int i = 0; i < otherLabels.Length; i++)
		{
			StartCoroutine(IEBuyEffect(otherLabels[i]));
		}
	}

	void SetOtherLabelsNegativeReaction()
	{
		for (int i = 0; i < otherLabels.Length; i++)
		{
			StartCoroutine(IECanNotBuyEffect(otherLabels[i]));
		}
	}

    
    void OnEnable()
    {
		GameEventManager.addGold +=		AddGold;
        GameEventManager.reaction +=	Reaction;
        GameEventManager.showCount +=	ShowCount;
    }
    
    void OnDisable()
    {
        GameEventManager.addGold -=		AddGold;
        GameEventManager.reaction -=	Reaction;
        GameEventManager.showCount -=	ShowCount;
    }
    
    void AddGold(int coinsCount)
    {
        AppInfo.AddGold(coinsCount);
    }
    
    void Reaction(bool positive)
    {
        if (positive)
        {
            StartCoroutine(IEBuyEffect(mainLabel));
			SetOtherLabelsPositiveReaction();
        }
        else
        {
            StartCoroutine(IECanNotBuyEffect(mainLabel));
			SetOtherLabelsNegativeReaction();
        }
    }
    
    void ShowCount()
    {
        newValue = AppInfo.GetGold();
    }
    
    IEnumerator IEBuyEffect(UILabel label)
    {
        label.color = Color.green;
        AnimateScale(label.gameObject);
        yield return new WaitForSeconds(0.1f);
        label.color = defaultColor;
    }
    
    void AnimateScale(GameObject obj)
    {
        float time = 0.4f;
        LeanTween.cancel(obj);
        LeanTween.scale(obj, 1.5f * Vector3.one, time).setEase(LeanTweenType.easeInOutSine);
        // Both tweens are queued at once: the first grows the object to 1.5 times over 0.4 s, and
        // the delayed one shrinks it back starting at 0.4 s. Cancelling first stops overlapping
        // effects from fighting over the scale.
        LeanTween.scale(obj, Vector3.one, time).setEase(LeanTweenType.easeInOutSine).setDelay(time);
    }
    
    IEnumerator IECanNotBuyEffect(UILabel label)
    {
        float delayTime = 1f;
        StartCoroutine(IEAnimateColor(label, delayTime));
        // Scale is reset to the value captured in Start before the punch tween, so repeated
        // failures all start from the same size.
        label.transform.localScale = defaultScale;
        LeanTween.cancel(label.gameObject);
        LeanTween.scale(label.gameObject, 0.5f * Vector3.one, delayTime).setEase(LeanTweenType.punch);
        yield return new WaitForSeconds(delayTime);
    }
    
    IEnumerator IEAnimateColor(UILabel label, float time)
    {
        // With time 1 and 0.2 s steps, the loop runs five times, showing red, default, red,
        // default, red, and then ends on the default color.
        for (int i = 0; i < time / 0.2f; i++)
        {
            label.color = (i % 2 == 0) ? Color.red : defaultColor;
            yield return new WaitForSeconds(0.2f);
        }
        
        label.color = defaultColor;
    }
}
