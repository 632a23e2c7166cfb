using UnityEngine;

/// <summary>
/// Twitter share button click.
/// </summary>
public class TwitterShareButClick : MonoBehaviour 
{
	/// <summary>
	/// Static, so any number of share buttons raise the same event to all subscribers.
	/// </summary>
	public static event Click click;

	void OnClick()
	{
		// With no subscribers the click is ignored.
		if(click != null)
		{
			click();
		}
	}

	public delegate void Click();
}
