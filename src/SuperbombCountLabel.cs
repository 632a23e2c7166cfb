/*
 * Shows the superbomb count. The superbombCount event sets it directly, and updateView rereads it
 * for the current level.
 */
using UnityEngine;

public class SuperbombCountLabel : BaseCountLabel 
{
	void OnEnable()
	{
		GameEventManager.superbombCount += SetView;
		GameEventManager.updateView += UpdateView;
	}
	
	void OnDisable()
	{
		GameEventManager.superbombCount -= SetView;
		GameEventManager.updateView -= UpdateView;
	}

	void UpdateView()
	{
		SetView (AppInfo.GetBombsCount(AppInfo.GetLevel()));
	}
}
