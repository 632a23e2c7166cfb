/*
 * Calls the inherited Show and Hide on the share-popup open and close events.
 */
using UnityEngine;

public class SharePopupViewController : BaseViewController {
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
}
