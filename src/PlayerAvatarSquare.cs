/*
 * Shows the normal image from the avatar list for the saved avatar ID. It refreshes at start and
 * on every update-view event raised while enabled.
 */
using UnityEngine;

public class PlayerAvatarSquare : MonoBehaviour
{
    public AvatarImageList avatarList;

	private void Start ()
    {
	    UpdateView();
    }

	private void OnEnable()
	{
	    GameEventManager.updateView += UpdateView;
	}

	private void OnDisable()
	{
	    GameEventManager.updateView -= UpdateView;
	}

    private void UpdateView()
    {
        var tex = GetComponent<UITexture>();
        tex.mainTexture = avatarList.GetNormalAvatar(AppInfo.GetAvatarID());
    }
}
