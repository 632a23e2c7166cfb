/*
 * Links the static click events of the two screenshot buttons to the sharing system while it is
 * enabled. One click captures a screenshot; the other opens the share element and logs whether a
 * screenshot was there to show.
 */
using UnityEngine;
using TalroDor.SharingSystem;

public class ShareScreenshotController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable()
	{
		ScreenshotBut.click += TakeScreenshot;		
		ShowScreenshotBut.click += ShowScreenshot;	
	}

	void OnDisable()
	{
		// Unsubscribing here stops the static events from calling a disabled or destroyed
		// controller.
		ScreenshotBut.click -= TakeScreenshot;		
		ShowScreenshotBut.click -= ShowScreenshot;	
	}

	void TakeScreenshot()
	{	
		VSSHARE_NGUI.DOTakeScreenShot();				
	}

	void ShowScreenshot()
	{
		bool isScreenshotAvailable = VSSHARE_NGUI.DOSHowShareElement();
		
		if (isScreenshotAvailable == true)
		{
			Debug.Log("succefully opened screenshot because one screenshot is available");
		}
		else
		{
			Debug.LogWarning("We can't open screenshot if no screenshot is available");	
		}
	}
}
