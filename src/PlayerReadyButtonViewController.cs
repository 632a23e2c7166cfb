/*
 * Drives the ready button's look and a hand indicator from game events. Readiness switches the
 * button to the ready sprite, disables its collider and hides the hand. An enemy disconnect, or
 * the online panels showing, puts the not-ready look back. An enemy connecting shows the hand by
 * scaling it to one.
 */
using UnityEngine;

public class PlayerReadyButtonViewController : MonoBehaviour {

	public GameObject button;
    public UILabel label;
	public Transform handRoot;
	
	private UISprite sprite;
	private BoxCollider col;

	public string readySpriteName = string.Empty;
	public string notReadySpriteName = string.Empty;

	void Awake()
	{
		sprite = button.GetComponent<UISprite>();
		col = button.GetComponent<BoxCollider>();

		// Awake sets the not-ready sprite and an enabled collider before any event arrives, so the
		// button starts clickable.
		MakeNotReady();

        label.text = Words.im_ready;

		HideHand();
	}

	void OnEnable()
	{
		GameEventManager.playerReadyToLocateShips += MakeReady;
		GameEventManager.enemyDisconnected += MakeNotReady;
		GameEventManager.showOnlinePanels += MakeNotReady;

		GameEventManager.enemyConnected += ShowHand;
		GameEventManager.enemyDisconnected += HideHand;
		GameEventManager.playerReadyToLocateShips += HideHand;
	}

	void OnDisable()
	{
		GameEventManager.playerReadyToLocateShips -= MakeReady;
		GameEventManager.enemyDisconnected -= MakeNotReady;
		GameEventManager.showOnlinePanels -= MakeNotReady;

		GameEventManager.enemyConnected -= ShowHand;
		GameEventManager.enemyDisconnected -= HideHand;
		GameEventManager.playerReadyToLocateShips -= HideHand;
	}

	void MakeReady()
	{
		sprite.spriteName = readySpriteName;
		// Turning the collider off stops the button from taking more clicks once the player is
		// ready.
		col.enabled = false;
	}

	void MakeNotReady()
	{
		sprite.spriteName = notReadySpriteName;
		col.enabled = true;
	}

	void ShowHand()
	{
		handRoot.localScale = Vector3.one;
	}

	void HideHand()
	{
		handRoot.localScale = Vector3.zero;
	}
}
