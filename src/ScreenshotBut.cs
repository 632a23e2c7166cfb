/*
 * OnClick raises the static click event when it has subscribers.
 */
using UnityEngine;

public class ScreenshotBut : MonoBehaviour {

	// Screenshot button input
	public delegate void Click();
	public static event Click click;

	void OnClick(){
		if (click != null) {
			click ();
		}
	}

}
