/*
 * On click, broadcasts the event that closes the share popup.
 */
using UnityEngine;

public class ShareCloseButClick : MonoBehaviour {

	void OnClick()
	{
		GameEventManager.SendCloseSharePopup ();
	}
}
