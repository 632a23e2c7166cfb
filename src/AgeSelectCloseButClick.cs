/*
 * On click, raises the connect close event, then the age select close event.
 */
using UnityEngine;

public class AgeSelectCloseButClick : MonoBehaviour {

	void OnClick () {
		GameEventManager.SendConnectCloseBut ();
		GameEventManager.SendAgeSelectCloseButClick ();
	}
}
