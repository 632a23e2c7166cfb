/*
 * Gives the shared media-controller logic its music-specific storage and events. The saved value
 * and the default-params flag are read from and written to AppInfo, and the enabled and disabled
 * states are announced through GameEventManager. While this component is enabled, music-button
 * clicks go to the inherited ClickButton.
 */
using UnityEngine;

public class MusicController : BaseMediaController
{
    protected override bool IsDefaultParamsLoaded()
    {
        return AppInfo.IsMusicDefaultParamsLoaded();
    }
    
    protected override void SetDefaultParamsLoaded()
    {
        AppInfo.SetMusicDefaultParamsLoaded();
    }
    
    protected override float GetValue()
    {
        return AppInfo.GetMusicValue();
    }
    
    protected override void SaveValue(float v)
    {
        AppInfo.SetMusicValue(v);
    }
    
    protected override void SendEnabled()
    {
        GameEventManager.SendEnableMusic();
    }
    
    protected override void SendDisabled()
    {
        GameEventManager.SendDisableMusic();
    }

 	private void OnEnable()
	{
	    GameEventManager.musicButClick += ClickButton;
	}

	private void OnDisable()
	{
	    GameEventManager.musicButClick -= ClickButton;
	}
}
