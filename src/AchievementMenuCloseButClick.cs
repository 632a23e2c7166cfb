/*
 * On click, raises the achievement menu close event without changing GameController's window flag.
 */
using UnityEngine;

public class AchievementMenuCloseButClick : MonoBehaviour {

	void OnClick () {
		GameEventManager.SendAchieveMenuCloseButClick ();
	}
}
