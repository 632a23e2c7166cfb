/*
 * Shows the leaderboard panel on the leaderboard button event and hides it on the close event,
 * using the base class's Show and Hide.
 */
using UnityEngine;

public class LeaderBoardViewController : BaseViewController {

    void OnEnable()
    {
        GameEventManager.leaderBoardButClick += Show;
        GameEventManager.closeLeaderBoardButClick += Hide;
    }

    void OnDisable()
    {
        GameEventManager.leaderBoardButClick -= Show;
        GameEventManager.closeLeaderBoardButClick -= Hide;
    }
}
