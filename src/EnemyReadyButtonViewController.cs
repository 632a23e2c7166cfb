/*
 * Switches the opponent's ready button between ready and not-ready sprites and localized labels,
 * driven by GameEventManager events.
 */
using UnityEngine;

public class EnemyReadyButtonViewController : MonoBehaviour
{
	public GameObject button;
	public UILabel label;
	
	private UISprite sprite;
	public string readySpriteName = string.Empty;
	public string notReadySpriteName = string.Empty;
	
	void Awake ()
	{
		this.sprite = this.button.GetComponent<UISprite>();
		// Starts in the not-ready state, and returns to it on disconnect and when online panels
		// reappear.
		MakeNotReady();
	}
	
	void OnEnable()
	{
		GameEventManager.enemyReadyToLocateShips += MakeReady;
		GameEventManager.enemyDisconnected += MakeNotReady;
		GameEventManager.showOnlinePanels += MakeNotReady;
	}

	void OnDisable()
	{
		GameEventManager.enemyReadyToLocateShips -= MakeReady;
		GameEventManager.enemyDisconnected -= MakeNotReady;
		GameEventManager.showOnlinePanels -= MakeNotReady;
	}

	private void MakeReady()
	{
		// The sprite names come from the inspector; both default to empty.
		this.sprite.spriteName = this.readySpriteName;
		this.label.text = Words.ready;
	}

	private void MakeNotReady()
	{
		this.sprite.spriteName = this.notReadySpriteName;
		this.label.text = Words.not_ready;
	}

}
