/*
 * Shows the opponent's rating, starting with the stored value in multiplayer and then taking
 * values from enemyRating events; it clears on disconnect.
 */
using UnityEngine;

public class EnemyRating : MonoBehaviour 
{
	private UILabel label;

	// Use this for initialization
	void Awake()
	{
		// Cached in Awake so the event handlers can use it before Start.
		this.label = this.GetComponent<UILabel>();
	}

	void Start () 
	{
		if(!AppInfo.IsSinglePlayerMode())
			label.text = AppInfo.GetEnemyRating().ToString();
	}

	void OnEnable()
	{
		GameEventManager.enemyRating += SetLabel;
		GameEventManager.enemyDisconnected += Hide;
	}

	void OnDisable()
	{
		GameEventManager.enemyRating -= SetLabel;
		GameEventManager.enemyDisconnected -= Hide;
	}

	private void SetLabel(int rating)
	{
		label.text = rating.ToString();
	}

	private void Hide()
	{
		label.text = string.Empty;
	}
}
