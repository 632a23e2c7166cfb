/*
 * On click, raises the offline-play event and logs an analytics button click.
 */
using UnityEngine;

public class PlayOfflineButtonInChoosePanel : MonoBehaviour {

    void OnClick()
    {
        GameEventManager.SendPlayOffline();
        AnalyticsEvent.Send("Button click", "Button", "Play Offline");
    } 
}
