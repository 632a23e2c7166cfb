/*
 * Forwards a click on this object to GameEventManager's random-button event.
 */
using UnityEngine;

public class RandomButClick : MonoBehaviour
{
    private void OnClick()
    {
        GameEventManager.SendRandomButClick();
    }
}
