/*
 * Forwards a click on this object to GameEventManager's leaderboard button notification.
 */
using UnityEngine;

public class LeaderBoardButClick : MonoBehaviour
{
    void OnClick()
    {
        GameEventManager.SendLeaderBoardButClick();
    }
}
