/*
 * Hides its own object on the create-bar click and shows it again on the close-create event; a
 * click sends the play-offline event and an analytics record.
 */
using UnityEngine;

public class PlayOfflineClick : MonoBehaviour {

	private void OnEnable()
    {
        GameEventManager.createBarClick += Hide; 
        GameEventManager.sendCloseCreateBut += Show; 
    }
    
	private void OnDisable()
    {
        GameEventManager.createBarClick -= Hide; 
        GameEventManager.sendCloseCreateBut -= Show; 
    }
    
    private void Hide()
    {
        // Scaling to zero keeps the object active, so its subscriptions stay live and Show can
        // still restore it.
        gameObject.transform.localScale = Vector2.zero;
    }
    
    private void Show()
    {
        gameObject.transform.localScale = Vector2.one;
    }
    
    private void OnClick() {
		GameEventManager.SendPlayOffline();
        AnalyticsEvent.Send("Button click", "Button", "Play Offline");
	}
}
