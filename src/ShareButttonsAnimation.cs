/*
 * Tweens the share buttons in and out with LeanTween, staggered by array index. Start collapses
 * every button to zero scale and zero alpha. The share-popup open event tweens each button to full
 * scale and alpha, and the close event tweens it back to zero.
 */
using UnityEngine;

public class ShareButttonsAnimation : MonoBehaviour 
{
	public UIWidget[] buttons;
	public float delayBetween = 0.5f;
	public float buttonTime = 0.5f;

	void Start()
	{
		ResetScale ();
		ResetAlpha ();
	}

	void OnEnable()
	{
		GameEventManager.showSharePopup += Show;
		GameEventManager.closeSharePopup += Hide;
	}

	void OnDisable()
	{
		GameEventManager.showSharePopup -= Show;
		GameEventManager.closeSharePopup -= Hide;
	}

	void Show()
	{
		for (int i = 0; i < buttons.Length; i++)
		{
			// Cancelling first stops a show or hide tween still running on this button, so the new
			// tween does not fight it.
			LeanTween.cancel(buttons[i].gameObject);
			// Each delay is the index times delayBetween. With 0.5, the button at index 2 starts
			// after 1 second.
			AnimateScale (buttons[i], Vector3.one, i * delayBetween);
			AnimateAlpha (buttons[i], 1, i * delayBetween);
		}
	}

	void Hide()
	{
		for (int i = 0; i < buttons.Length; i++)
		{
			LeanTween.cancel(buttons[i].gameObject);
			AnimateScale (buttons[i], Vector3.zero, i * delayBetween);
			AnimateAlpha (buttons[i], 0, i * delayBetween);
		}
	}

	
	void AnimateScale(UIWidget widget, Vector3 targetScale, float delay)
	{
		// easeOutBack overshoots the target scale slightly before it settles.
		LeanTween.scale (widget.gameObject, targetScale, buttonTime).setEase (LeanTweenType.easeOutBack).setDelay (delay);
	}

	void AnimateAlpha(UIWidget widget, float endAlpha, float delay)
	{
		// The alpha tween starts from the widget's current alpha, so a hide fades out, and runs for
		// half of buttonTime.
		LeanTween.value (widget.gameObject, delegate(float value)
		                 {
							widget.alpha = value;
						 }, widget.alpha, endAlpha, buttonTime / 2).setEase (LeanTweenType.easeInOutSine).setDelay (delay);
	}

	void ResetScale()
	{
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i].transform.localScale = Vector3.zero;
		}
	}

	void ResetAlpha()
	{
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i].alpha = 0;
		}
	}
}
