/*
 * Forwards a click on this object to the shop-close event so listeners can react.
 */
using UnityEngine;

public class CloseShopButClick : MonoBehaviour 
{

	void OnClick ()
	{
		GameEventManager.SendCloseShopButClick ();
	}
}
