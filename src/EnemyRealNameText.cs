/*
 * Shows the opponent name received through the enemyName event, and clears it on disconnect or
 * when online panels appear.
 */
using UnityEngine;

public class EnemyRealNameText : MonoBehaviour 
{
	public UILabel label;

	// Use this for initialization
	void Start () 
	{
		// Replaces any label assigned in the inspector with the one on this object, then blanks
		// it.
		this.label = this.GetComponent<UILabel>();
		label.text = string.Empty;
	}
	
	void OnEnable()
	{
		GameEventManager.enemyName += SetName;
		GameEventManager.enemyDisconnected += Hide;
		GameEventManager.showOnlinePanels += Hide;
	}
	
	void OnDisable()
	{
		GameEventManager.enemyName -= SetName;
		GameEventManager.enemyDisconnected -= Hide;
		GameEventManager.showOnlinePanels -= Hide;
	}
	
	private void SetName(string text)
	{
		label.text = text;
	}
	
	private void Hide()
	{
		label.text = string.Empty;
	}
}
