using UnityEngine;

/// <summary>
/// The no-internet alert's close button, as WaitAlertClose is the wait alert's.
/// </summary>
public class NoInternetAlertClose : MonoBehaviour {

	public static NoInternetAlertClose instance;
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
