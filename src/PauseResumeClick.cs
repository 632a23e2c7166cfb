/*
 * Forwards a click on this widget as the resume event.
 */
using UnityEngine;

public class PauseResumeClick : MonoBehaviour
{
    private void OnClick()
    {
        GameEventManager.SendResume();
    }
}
