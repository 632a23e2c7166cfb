/*
 * On click, broadcasts the sound button event that SoundController handles.
 */
using UnityEngine;

public class SoundButClick : MonoBehaviour {

	void OnClick()
	{
		GameEventManager.SendSoundButClick ();
	}
}
