/*
 * Forwards a click on this object to GameEventManager's play-button event.
 */
using UnityEngine;

public class PlayButClick : MonoBehaviour
{
    private void OnClick()
    {
        GameEventManager.SendPlayButClick();
    }
}
