/*
 * Forwards a click on this widget as the close-options event.
 */
using UnityEngine;

public class OptionsCloseButClick : MonoBehaviour
{
    private void OnClick()
    {
        GameEventManager.SendCloseOptionsButClick();
    }
}
