/*
 * On click, clears GameController's achievement-window flag and raises the achievement menu close
 * event.
 */
using UnityEngine;

public class AchieveCloseBut : MonoBehaviour {

	void OnClick () {
		GameController.isOpenAchievmentWindow = false;
		GameEventManager.SendAchieveMenuCloseButClick ();
	}
}
