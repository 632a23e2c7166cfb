/*
 * Forwards a click on this widget as the modern-button event.
 */
using UnityEngine;

public class ModernSelectButClick : MonoBehaviour
{
    private void OnClick()
    {
        GameEventManager.SendModernButClick();
    }
}
