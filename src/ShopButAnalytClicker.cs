/*
 * On click, sends a shop-item button-click analytics event carrying this item's id.
 */
using UnityEngine;

public class ShopButAnalytClicker : MonoBehaviour 
{
	public int id = 0;

	void Start () 
	{
	}

	void OnClick ()
	{
		AnalyticsEvent.Send ("Button click", "Shop item", id.ToString ());
	}
}
