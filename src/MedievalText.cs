/*
 * Sets this label's text to Words.medieval once, at start.
 */
using UnityEngine;

public class MedievalText : MonoBehaviour
{
    private void Start()
    {
        GetComponent<UILabel>().text = Words.medieval;
    }
}
