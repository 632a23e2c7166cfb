/*
 * Calls the inherited Show on the shop button event and the inherited Hide on the close-shop
 * event.
 */
using UnityEngine;

public class ShopViewController : BaseViewController
{
	void OnEnable()
	{	
		GameEventManager.shopButClick += Show;
		GameEventManager.closeShopButClick += Hide;
	}
	
	void OnDisable()
	{
		GameEventManager.shopButClick -= Show;
		GameEventManager.closeShopButClick -= Hide;
	}
}
