/*
 * Raises the static click event on OnClick when a handler is subscribed.
 */
using UnityEngine;

public class NativeShareButClick : MonoBehaviour {
    public delegate void Click();
    static public event Click click;
    void OnClick() {
        if (click != null) {
            click();
        }
    }
}
