/*
 * Shows the player's name and avatar, refreshed on Start and on every updateView broadcast.
 */
using UnityEngine;

public class OptionProfileViewController : MonoBehaviour
{

	public UILabel labelNameProfile;
	public UITexture avatarImage;
	public AvatarImageList avatarItemsList;

	void Start()
	{
		UpdateView ();
	}
	
	// подписка на события
	void OnEnable()
	{
		GameEventManager.updateView += UpdateView;
	}
	// отписка от событий
	void OnDisable ()
	{
		GameEventManager.updateView -= UpdateView;
	}
	
	// update profile view
	private void UpdateView ()
	{
		this.labelNameProfile.text = AppInfo.GetPlayerName();
		
		if (string.IsNullOrEmpty (this.labelNameProfile.text))
			this.labelNameProfile.text = Words.player;

		this.avatarImage.mainTexture = this.avatarItemsList.GetNormalAvatar (AppInfo.GetAvatarID ());
		
	}
}
