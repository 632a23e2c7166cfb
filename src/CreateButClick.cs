/*
 * Raises a static click event on OnClick, then sends a Create analytics event.
 */
using UnityEngine;

public class CreateButClick : MonoBehaviour {

    public delegate void Click ();
    public static event Click click;

    void OnClick() {
        if (CreateButClick.click != null) CreateButClick.click ();
		AnalyticsEvent.Send("Button click", "Button", "Create");
    }
}
