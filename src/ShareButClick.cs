/*
 * On click, broadcasts the event that opens the share popup.
 */
using UnityEngine;

public class ShareButClick : MonoBehaviour 
{

	void OnClick()
	{
		GameEventManager.SendShowSharePopup ();
	}
}
