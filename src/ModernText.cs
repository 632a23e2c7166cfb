/*
 * Sets this label's text to Words.modern once, at start.
 */
using UnityEngine;

public class ModernText : MonoBehaviour
{
    private void Start()
    {
        GetComponent<UILabel>().text = Words.modern;
    }
}
