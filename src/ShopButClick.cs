/*
 * A click raises the no-ads window event, then the shop-click event.
 */
using UnityEngine;

public class ShopButClick : MonoBehaviour {

	private void OnClick() {
		GameEventManager.SendShowNoadsWindow();
		GameEventManager.SendShopButClick();
	}
}
