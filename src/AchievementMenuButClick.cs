/*
 * On click, raises the no-ads window event, then the show-achievements event.
 */
using UnityEngine;

public class AchievementMenuButClick : MonoBehaviour {

	void OnClick () {
		GameEventManager.SendShowNoadsWindow ();
		GameEventManager.ShowAchievements ();
	}
}
