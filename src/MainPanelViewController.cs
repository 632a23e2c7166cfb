/*
 * Hides the main panel when the start-game menu button is clicked and shows it again on the
 * connect close event.
 */
using UnityEngine;

public class MainPanelViewController : BaseViewController
{
	private void OnEnable()
	{
	    GameEventManager.startGameMenuButClick += Hide;
	    GameEventManager.connectCloseButClick += Show;
	}
	
	private void OnDisable()
	{
	    GameEventManager.startGameMenuButClick -= Hide;
	    GameEventManager.connectCloseButClick -= Show;
	}
}
