/*
 * On click, raises the close-leaderboard event, which hides the leaderboard view and destroys its
 * rows.
 */
using UnityEngine;

public class LeaderBoardMenuCloseButClick : MonoBehaviour
{

	void OnClick()
    {
        GameEventManager.SendCloseLeaderBoardButClick();

    }

}
