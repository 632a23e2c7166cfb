/*
 * Turns a button click into the static buyClick event carrying the product id, with a
 * theme-dependent path for id 0. Nothing is raised when no listener is subscribed.
 */
using UnityEngine;

public class PurchaseClick : MonoBehaviour {
	public int buyId;
    public typeButton currentType;

	public delegate void BuyClick(int _id);
	public static event BuyClick buyClick; 
	
	public void OnClick () { 
        SendBuyId(buyId, currentType);
	}

	public static void SendBuyId(int _id){
		if (buyClick != null)
			buyClick(_id);
	}

    public static void SendBuyId(int _id, typeButton _currentType)
    {
        if (buyClick != null)
        {
            // For id 0, theme 0 forwards the click and theme 1 forwards only Normal buttons,
            // otherwise showing the Christmas cat. Any other theme drops it.
            if (_id == 0)
            {
                if (AppInfo.GetTheme() == 0)
                {
                    buyClick(_id);
                }
                if (AppInfo.GetTheme() == 1)
                {
                    if (_currentType == typeButton.Normal)
                    {
                        buyClick(_id);
                    }
                    else
                    {
                        GameEventManager.SendShowCatChristmas();
                    }
                }
            }
            else
            {
                buyClick(_id);
            }
        }
    }
}
