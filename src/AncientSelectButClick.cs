/*
 * On click, raises the ancient-age button event.
 */
using UnityEngine;

public class AncientSelectButClick : MonoBehaviour {

	void OnClick () {
		GameEventManager.SendAncientButClick ();
	}
}
