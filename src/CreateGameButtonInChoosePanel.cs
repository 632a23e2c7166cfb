/*
 * Forwards a click on this object as GameEventManager's create-bar event.
 */
using UnityEngine;

public class CreateGameButtonInChoosePanel : MonoBehaviour
{
    private void OnClick()
    {
        GameEventManager.SendCreateBarClick();
    }
}
