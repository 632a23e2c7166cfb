/*
 * Forwards a click on this widget as the medieval-button event.
 */
using UnityEngine;

public class MedievalSelectButClick : MonoBehaviour
{
    private void OnClick()
    {
        GameEventManager.SendMedievalButClick();
    }
}
