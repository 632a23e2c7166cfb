/*
 * On click, sends the shop-open event, then the no-ads window event.
 */
using UnityEngine;

public class HarbourMenuButClick : MonoBehaviour {
    void OnClick() {
        GameEventManager.SendShopButClick();
        GameEventManager.SendShowNoadsWindow();
    }
}
