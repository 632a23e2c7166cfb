/*
 * Sets this object's label text to the epoch word on Start.
 */
using UnityEngine;

public class EpochText : MonoBehaviour {
    void Start() {
        GetComponent<UILabel>().text = Words.epoch;
    }
}
