/*
 * Shows the options panel on the options-button event and hides it on the close-options event.
 */
using UnityEngine;

public class OptionsViewController : BaseViewController
{
	private void OnEnable()
	{
	    GameEventManager.optionsButClick += Show;
	    GameEventManager.closeOptionsButClick += Hide;
	}

	private void OnDisable()
	{
	    GameEventManager.optionsButClick -= Show;
	    GameEventManager.closeOptionsButClick -= Hide;
	}
}
