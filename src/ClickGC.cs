/*
 * Raises the static click event, shared by every instance, with this object's ButtonID so
 * subscribers can tell which button was clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.Purchasing;
using UnityStandardAssets.CrossPlatformInput;

public class ClickGC : MonoBehaviour
{
    public int ButtonID;

    public delegate void Click(int butID);
    public static event Click click;

    // Use this for initialization
    void Start()
    {
    

    }

    void OnClick()
    {
        // The event is null until a handler subscribes, and invoking it then would throw.
        if(click != null)
            click(ButtonID);
    }

}
