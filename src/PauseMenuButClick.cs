/*
 * Forwards a click on this widget as the pause-menu event.
 */
using UnityEngine;

public class PauseMenuButClick : MonoBehaviour
{
    private void OnClick()
    {
        GameEventManager.SendPauseMenuButClick();
    }
}
