/*
 * Raises the static click event when this object receives OnClick.
 */
using UnityEngine;

public class ShowScreenshotBut : MonoBehaviour
{
	public delegate void Click();
	public static event Click click;

	void OnClick()
	{
		if (click != null)
			click();
	}
}
