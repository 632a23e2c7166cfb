/*
 * Sets this object's label text to the game word on Start.
 */
using UnityEngine;

public class GameText : MonoBehaviour {

    void Start() {
        GetComponent<UILabel>().text = Words.game;
    }
}
