/*
 * Forwards a click on this widget as the music-button event.
 */
using UnityEngine;

public class MusicButClick : MonoBehaviour
{
    private void OnClick()
    {
        GameEventManager.SendMusicButClick();
    }
}
