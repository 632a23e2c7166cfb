/*
 * Raises a static, parameterless click event when OnClick runs and something subscribed.
 */
using UnityEngine;

public class DataSendClick : MonoBehaviour {

    public delegate void Click ();
    public static event Click click;

    void Start() {
    }

    void OnClick() {
        if (DataSendClick.click != null) DataSendClick.click ();
    }

}
