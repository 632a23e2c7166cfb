/*
 * Toggles a chat panel on each chatButtonClick event from GameEventManager. Opening widens the
 * chat button toward chatButMaxWidth, swaps the icon to the back sprite and scales the messages in
 * one after another. Closing shrinks the button to chatButMinWidth, restores the chat sprite and
 * scales every message down at once. Each new tween cancels earlier tweens on the same object, so
 * clicks during an animation take over from the current width or scale.
 */
using UnityEngine;
using System.Collections;

public class MessageSenderViewController : MonoBehaviour {

	[Header ("Chat button")]
	public UIWidget chatButton;

	public int chatButMinWidth = 150;
	public int chatButMaxWidth = 1290;
	public float chatButAnimationTime = 1;

	[Header ("Chat icon")]
	public UISprite chatIcon;
	public string iconSpriteName = "";
	public string backSpriteName = "";

	public float chatIconHidePosX = -100;
	public float chatIconShowPosX;
	public float chatIconAnimationTime = 0.5f;
	private Coroutine chatIconCor;
	private int chatIconDefaultWidth;

	[Header ("Messages")]
	public UIWidget[] messageWidgets;
	private Coroutine messagesScaleCor;

	private bool opened;

	// Use this for initialization
	void Start () {

		// Cached before any resize, because IEChatIconSpriteChanger derives every later width from
		// this original value.
		chatIconDefaultWidth = chatIcon.width;

		HideMessagesQuick ();
		chatButton.width = 150;
		SetLabelsText ();
	}

	void OnEnable () {
		GameEventManager.chatButtonClick += ChatButtonClick;
	}

	void OnDisable () {
		GameEventManager.chatButtonClick -= ChatButtonClick;
	}

	void ChatButtonClick () {
		// Stops a staggered opening so it cannot keep growing messages after a close has begun.
		if (messagesScaleCor != null)
			StopCoroutine (messagesScaleCor);
		
		if (opened) {
			CloseMessagesPanel ();
			ShowChatIcon ();
			HideMessages ();
		}
		else {
			ShowMessagesPanel ();
			ShowBackIcon ();
			ShowMessages ();
		}
		// Flipped after the animations start; IEChatIconSpriteChanger reads opened only after its
		// delay, so it sees the new state and shrinks the icon when opening, e.g. 90 to 60.
		opened = !opened;
	}

	void SetLabelsText () {
		for (int i = 0; i < messageWidgets.Length; i++) {
			// Each message widget's first child must hold a UILabel, and Words.chatPhrases needs
			// at least as many entries as messageWidgets.
			messageWidgets [i].transform.GetChild (0).GetComponent<UILabel> ().text = Words.chatPhrases [i];
		}
	}

	void ShowMessages () {
		messagesScaleCor = StartCoroutine (IEAnimateMessagesScale (true, 1));
	}

	void HideMessages () {
		messagesScaleCor = StartCoroutine (IEAnimateMessagesScale (false, 0));
	}

	void HideMessagesQuick () {
		for (int i = 0; i < messageWidgets.Length; i++) {
			messageWidgets [i].transform.localScale = Vector3.zero;
		}
	}

	IEnumerator IEAnimateMessagesScale (bool forward, float to) {

		// With chatButAnimationTime 1 and four widgets, each scales over 0.25 s; opening starts
		// them 0.25 s apart, while closing starts all of them in reverse order without waiting.
		float time = chatButAnimationTime / messageWidgets.Length;
		if (forward) {
			for (int i = 0; i < messageWidgets.Length; ++i) {
				LeanTween.cancel (messageWidgets [i].gameObject);
				LeanTween.scale (messageWidgets [i].gameObject, Vector3.one * to, time).setEase (LeanTweenType.easeOutSine);
				yield return new WaitForSeconds (time);
			}
		}
		else {
			for (int i = messageWidgets.Length - 1; i >= 0; --i) {
				LeanTween.cancel (messageWidgets [i].gameObject);
				LeanTween.scale (messageWidgets [i].gameObject, Vector3.one * to, time).setEase (LeanTweenType.easeOutSine);
			}
		}
	}

	void ShowChatIcon () {
		MoveIcon (iconSpriteName);
	}

	void ShowBackIcon () {
		MoveIcon (backSpriteName);
	}
		
	void MoveIcon (string changeSpriteName) {
		LeanTween.cancel (chatIcon.gameObject);
		// The icon slides out to chatIconHidePosX over half the time, then back over the other
		// half; the sprite swap is timed for the midpoint, when the icon is hidden.
		float time = chatIconAnimationTime / 2;
		LeanTween.moveLocalX (chatIcon.gameObject, chatIconHidePosX, time).setEase (LeanTweenType.easeInSine);
		LeanTween.moveLocalX (chatIcon.gameObject, chatIconShowPosX, time).setEase (LeanTweenType.easeOutSine).setDelay (time);

		if (chatIconCor != null)
			StopCoroutine (chatIconCor);
		chatIconCor = StartCoroutine (IEChatIconSpriteChanger (changeSpriteName, time));
	}

	IEnumerator IEChatIconSpriteChanger (string spriteName, float delay) {
		yield return new WaitForSeconds (delay);
		chatIcon.spriteName = spriteName;
		chatIcon.width = !opened ? chatIconDefaultWidth : chatIconDefaultWidth * 2 / 3;
	}

	void ShowMessagesPanel () {
		AnimateSize (chatButton, chatButton.width, chatButMaxWidth, GetChatButOpeningTime (), LeanTweenType.easeOutSine);
	}

	void CloseMessagesPanel () {
		AnimateSize (chatButton, chatButton.width, chatButMinWidth, GetChatButClosingTime () / 2, LeanTweenType.linear);
	}

	float GetChatButOpeningTime () {
		// Time scales with the distance left: with widths 150 to 1290 and the button at 720, (1290
		// - 720) / 1140 = 0.5 of chatButAnimationTime.
		return chatButAnimationTime * ((float)(chatButMaxWidth - chatButton.width) / (chatButMaxWidth - chatButMinWidth));
	}

	float GetChatButClosingTime () {
		// The fraction already opened; CloseMessagesPanel halves it, so closing from 1290 takes
		// 0.5 s when chatButAnimationTime is 1.
		return chatButAnimationTime * (1 - (float)(chatButMaxWidth - chatButton.width) / (chatButMaxWidth - chatButMinWidth));
	}

	void AnimateAlpha (UIWidget widget, float from, float to, float time, float delay = 0) {
		LeanTween.value (widget.gameObject, value => {
			widget.alpha = value;
		}, from, to, time).setEase (LeanTweenType.easeInOutSine).setDelay (delay);
	}

	void AnimateSize (UIWidget widget, float from, float to, float time, LeanTweenType tweenType, float delay = 0) {
		// Leaves this width tween as the only one writing the widget's width, starting from
		// whatever width a cut-off tween left.
		LeanTween.cancel (widget.gameObject);

		LeanTween.value (widget.gameObject, value => {
			widget.width = (int)value;
		}, from, to, time).setEase (tweenType).setDelay (delay);

		Debug.Log ("AnimateSize()");
	}
}
