/*
 * Sets this object's label text to the harbour word on Start.
 */
using UnityEngine;

public class HarbourText : MonoBehaviour {

    void Start() {
        GetComponent<UILabel>().text = Words.harbour;
    }
}
