/*
 * Sets this label to Words.pause in upper case, once, at start.
 */
using UnityEngine;

public class PauseText : MonoBehaviour
{
    private void Start()
    {
        GetComponent<UILabel>().text = Words.pause.ToUpper();
    }
}
