/*
 * On click, raises the leave-room event, then the show-online-panels event.
 */
using UnityEngine;

public class LeaveButClick : MonoBehaviour
{
    void OnClick()
    {
        GameEventManager.SendLeaveRoom();
        GameEventManager.SendShowOnlinePanels();
    }
}
