/*
 * Tap areas that open the rate window; each hides itself by zero scale on Amazon, after rating, or
 * while not Ready.
 */
using UnityEngine;

public class RateUsScreenBlocker : MonoBehaviour
{
	public RateUsController rateUs;
	void Start()
	{
		if(Purchaser.isAmazon)
		{ Disable(); }
		else if (PlayerPrefs.GetInt("isRateUs") == 1 || !RateUsController.Ready)
		{ Disable(); }
	}

	void OnClick()
	{
		rateUs.ShowRateUsWindow();
	}
	
	public void Disable()
	{
		transform.localScale = Vector3.zero;
	}
}
