/*
 * Raises the static click event, which every instance shares, from OnClick.
 */
using UnityEngine;

public class WhatsappShareButClick : MonoBehaviour {
    public delegate void Click();
    static public event Click click;
    void OnClick() {
        if (click != null) {
            click();
        }
    }
}
