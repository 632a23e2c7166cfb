/*
 * Shows or hides the leave button in response to the showLeaveBut and hideLeaveBut events, using
 * the base class's Show and Hide.
 */
using UnityEngine;

public class LeaveButViewController : BaseButViewController {

    void OnEnable()
    {
        GameEventManager.showLeaveBut += Show;
        GameEventManager.hideLeaveBut += Hide;
    }

    void OnDisable()
    {
        GameEventManager.showLeaveBut -= Show;
        GameEventManager.hideLeaveBut -= Hide;
    }


}
