/*
 * Forwards a click on this object to GameEventManager's back-button event.
 */
using UnityEngine;

public class BackButClick : MonoBehaviour 
{
	void OnClick()
	{
		GameEventManager.SendBackButClick();
	}
}
