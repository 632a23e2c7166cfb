/*
 * Sets this label's text to Words.no_games_available once, at start.
 */
using UnityEngine;

public class NoGamesAvailableText : MonoBehaviour
{
    private void Start()
    {
        GetComponent<UILabel>().text = Words.no_games_available;
    }
}
