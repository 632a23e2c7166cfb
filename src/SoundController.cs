/*
 * Ties the base media controller's logic to sound. The sound level and the defaults-loaded flag
 * are stored in AppInfo, and changes go out through the enable and disable sound events. While
 * enabled, sound button clicks go to the inherited ClickButton.
 */
using UnityEngine;

public class SoundController : BaseMediaController
{
	protected override bool IsDefaultParamsLoaded()
	{
		return AppInfo.IsSoundDefaultParamsLoaded();
	}
	
	protected override void SetDefaultParamsLoaded()
	{
		AppInfo.SetSoundDefaultParamsLoaded();
	}
	
	protected override float GetValue()
	{
		return AppInfo.GetSoundValue();
	}
	
	protected override void SaveValue(float v)
	{
		AppInfo.SetSoundValue(v);
	}
	
	protected override void SendEnabled()
	{
		GameEventManager.SendEnableSound();
	}
	
	protected override void SendDisabled()
	{
		GameEventManager.SendDisableSound();
	}

	void OnEnable()
	{
		GameEventManager.soundButClick += ClickButton;
	}
	
	void OnDisable()
	{
		GameEventManager.soundButClick -= ClickButton;
	}
}
