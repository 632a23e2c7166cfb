/*
 * Calls the inherited SetEnabled and SetDisabled when the sound enable and disable events fire.
 */
using UnityEngine;

public class SoundSpriteSetter : BaseSpriteSetter 
{
	void OnEnable()
	{
		GameEventManager.enableSound += SetEnabled;
		GameEventManager.disableSound += SetDisabled;
	}
	
	void OnDisable()
	{
		GameEventManager.enableSound -= SetEnabled;
		GameEventManager.disableSound -= SetDisabled;
	}
}
