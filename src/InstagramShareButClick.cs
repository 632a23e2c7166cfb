/*
 * On OnClick, raises the static click event if any handler is subscribed.
 */
using UnityEngine;

public class InstagramShareButClick : MonoBehaviour {
    public delegate void Click();
    static public event Click click;
    void OnClick() {
        if (click != null) {
            click();
        }
    }
}
