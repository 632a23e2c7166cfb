/// <summary>
/// Switches the inherited sprite between its enabled and disabled look when music is turned on or
/// off, listening only while this component is enabled.
/// </summary>
public class MusicSpriteSetter : BaseSpriteSetter
{
    private void OnEnable()
    {
        GameEventManager.enableMusic += SetEnabled;
        GameEventManager.disableMusic += SetDisabled;
    }
    
    private void OnDisable()
    {
        GameEventManager.enableMusic -= SetEnabled;
        GameEventManager.disableMusic -= SetDisabled;
    }
}
