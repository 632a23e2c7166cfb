/*
 * Puts the current localized please-wait text into this object's UILabel at start.
 */
using UnityEngine;

public class PleaseWaitText : MonoBehaviour {

    void Start()
    {
        GetComponent<UILabel>().text = Words_Template.please_wait;
    }
}
