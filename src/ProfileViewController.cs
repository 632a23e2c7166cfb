/*
 * Shows the player's profile: name, avatar, combat totals, and win and loss bars, summing online
 * and offline counts from AppInfo. It redraws on Start and on the edit-profile close, ach,
 * achievement-menu close and updateView events.
 */
using UnityEngine;

public class ProfileViewController : MonoBehaviour
{
	public UILabel labelNameProfile;
	
	public UILabel labelCountCombats;
	public UILabel labelCountWins;
	public UILabel labelCountLoss;
	public UIProgressBar progressWin;
	public UIProgressBar progressLoss;
	public UITexture avatarImage;
	public AvatarImageList avatarItemsList;
	
	[Header("Localize UI", order=1)] public UILabel winLabel;
	public UILabel lossLabel;

	/// <summary>
	/// Floor value for empty bars, and a small addition to the divisor of both ratios.
	/// </summary>
	private const float saveEpsilon = 0.001f;
	
	void Start()
	{
		Localize ();
		UpdateView ();
	}
	
	void OnEnable()
	{
		GameEventManager.closeEditProfile += UpdateView;
		GameEventManager.ach += UpdateView;
		GameEventManager.achieveMenuCloseButClick += UpdateView;
		GameEventManager.updateView += UpdateView;
	}
	
	void OnDisable()
	{
		GameEventManager.closeEditProfile -= UpdateView;
		GameEventManager.ach -= UpdateView;
		GameEventManager.achieveMenuCloseButClick -= UpdateView;
		GameEventManager.updateView -= UpdateView;
	}

	private void UpdateView () 
	{
		this.labelNameProfile.text = AppInfo.GetPlayerName();
		
		if (string.IsNullOrEmpty (this.labelNameProfile.text))
			this.labelNameProfile.text = Words.player;

		this.avatarImage.mainTexture = this.avatarItemsList.GetNormalAvatar (AppInfo.GetAvatarID ());
		
		int countCombats = AppInfo.GetWinsOnline () + AppInfo.GetWinsOffline () + AppInfo.GetLosesOffline () + AppInfo.GetLosesOnline ();
		int countWins = AppInfo.GetWinsOnline () + AppInfo.GetWinsOffline ();
		int countLoss = AppInfo.GetLosesOffline () + AppInfo.GetLosesOnline ();
		
		this.labelCountCombats.text = countCombats.ToString();
		this.labelCountWins.text = countWins.ToString();
		this.labelCountLoss.text = countLoss.ToString();

		// Zero wins set the bar to the floor rather than to zero. Otherwise the float epsilon
		// makes the division fractional: 3 wins out of 4 combats gives 3 / 4.001, about 0.75.
		if (countWins == 0)
			this.progressWin.value = saveEpsilon;
		else
			this.progressWin.value = countWins / (countCombats + saveEpsilon);

		// Losses use the same scheme, with the floor for zero and the epsilon-padded ratio
		// otherwise.
		if (countLoss == 0)
			this.progressLoss.value = saveEpsilon;
		else
			this.progressLoss.value = countLoss / (countCombats + saveEpsilon);
	}

	private void Localize()
	{
		this.winLabel.text = Words.win;
		this.lossLabel.text = Words.loss;
	}
}
