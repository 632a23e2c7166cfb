/*
 * On click, raises the event that closes the age select popup.
 */
using UnityEngine;

public class AgePopupCloseButClick : MonoBehaviour {

	void OnClick () {
		GameEventManager.SendCloseAgeSelectPopup();
	}
}
