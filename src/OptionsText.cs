/*
 * Sets this label to Words.options in upper case, once, at start.
 */
using UnityEngine;

public class OptionsText : MonoBehaviour
{
    private void Start()
    {
        GetComponent<UILabel>().text = Words.options.ToUpper();
    }
}
