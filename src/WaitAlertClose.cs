/*
 * Exposes a static close-button click event that OnClick raises only when it has subscribers;
 * Awake keeps the latest instance.
 */
using UnityEngine;

public class WaitAlertClose : MonoBehaviour {

	public static WaitAlertClose instance;
	public delegate void CloseClick();
	public static event CloseClick closeClick;

	void Awake () {
		instance = this;
	}
	
	public void OnClick()
	{
        if (closeClick != null)
        {
            closeClick();
        }
	}
}
