/*
 * On click, broadcasts player readiness and logs a Ready button analytics event.
 */
using UnityEngine;

public class ReadyButClick : MonoBehaviour {

	void OnClick()
	{
		GameEventManager.SendPlayerReadyToLocateShips();
        AnalyticsEvent.Send("Button click", "Button", "Ready");
	}
}
