/*
 * Raises a static, parameterless click event whenever OnClick runs on this component.
 */
using UnityEngine;

public class ConnectButClick : MonoBehaviour {

    public delegate void Click ();
    public static event Click click;

    void OnClick() {
        if (ConnectButClick.click != null) ConnectButClick.click ();
    }

}
