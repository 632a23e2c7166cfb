/*
 * Runs the profile editing panel: an avatar scroll where the centred item is the selection, a name
 * field, and a gold purchase popup for locked avatars. The panel fades its mainPanel alpha toward
 * a target that ShowPanel sets to 1 and ClosePanel sets to 0. While the panel is open, each frame
 * rescales and fades every avatar item by its horizontal distance from the screen centre.
 * UpdateView redraws names, lock icons and prices from AppInfo and AvatarImageManager; it runs on
 * updateView broadcasts and after the selection changes. Closing commits the selected avatar only
 * when it is unlocked; otherwise the buy popup is offered first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EditProfileViewController : MonoBehaviour
{
	public UIPanel mainPanel;
	private bool isOpen;
	public bool thisIsCreateProfilePanel;
	public AnimationCurve scalingCurve;
	public AnimationCurve alphaCurve;
	public UILabel labelNameProfile;
	public UIInput inputField;
	public UILabel inputLabel;
	public UILabel priceLabel;
	public UILabel priceLabelOnPopup;
	public UITexture avatarOnPopup;
	public GameObject buyButton;
	public GameObject buyPopup;
	public Camera camera_;
	public UICenterOnChild centerOnChild;

	public List<AvatarScrollItemView> avatarViews;
	public AvatarImageList avatarItemsList;

	/// <summary>
	/// Target alpha for the panel fade. It is zero at startup, so the panel begins hidden.
	/// </summary>
	private float alpha;

	private Vector2 centerScreen = new Vector2 (0, 0);
	private Vector2 currentPosition = new Vector2 (0, 0);
	private Vector2 dist;
	private Vector3 screenPosition; 
	private float aCom;
	/// <summary>
	/// ID of the avatar item that UICenterOnChild last centred; this is the avatar that gets
	/// priced, bought or saved.
	/// </summary>
	private int selectedAvatarID;

	[Header("Localize UI", order=2)] public UILabel editLabel;
	public UILabel unlockLabel;
	public UILabel noLabel;
	public UILabel continueLabel;

	public bool IsOpen
	{
		get
		{return this.isOpen;}
	}

	void Awake()
	{
		// Starts fully transparent, matching the zero target alpha.
		mainPanel.alpha = this.alpha;
	}

	// initialize avatar views params
	IEnumerator Start()
	{
		Localize();
		this.buyPopup.SetActive(false);
		
		this.centerScreen.x =  Screen.width / 2f;
		UpdateView ();

		// Centering is deferred to the end of the first frame, after UpdateView has filled the
		// items.
		yield return new WaitForEndOfFrame();
		
		this.SelectCurrentAvatar();
		this.isOpen = false;
		
		// GetInt returns 0 when the key is absent, so a generated name is assigned and saved only
		// on the first run. The flag then blocks regeneration.
		if (PlayerPrefs.GetInt ("namePlayerFirst") != 1) 
		{
			this.GetComponent<NameGenerator_leader>().Init(3, 8);
			string playerName = this.GetComponent<NameGenerator_leader>().NextName;

			this.inputField.text = playerName;
			this.labelNameProfile.text = playerName;
			
			AppInfo.SetPlayerName(playerName);
			PlayerPrefs.SetInt("namePlayerFirst", 1);
		}
	}
	
	// подписка на события
	void OnEnable()
	{
		GameEventManager.updateView += UpdateView;
		this.centerOnChild.onCenter += OnCenter;
		GameEventManager.editProfileCloseButClick += ClosePanel;
		GameEventManager.connect += ClosePanel;
		// Only the create-profile variant opens on the showCreateProfilePanel event. OnDisable
		// mirrors this condition so the handler is removed.
		if (thisIsCreateProfilePanel)
			GameEventManager.showCreateProfilePanel += ShowPanel;
	}
	// отписка от событий
	void OnDisable ()
	{
		GameEventManager.updateView -= UpdateView;
		this.centerOnChild.onCenter -= OnCenter;
		GameEventManager.editProfileCloseButClick -= ClosePanel;
		GameEventManager.connect -= ClosePanel;
		if (thisIsCreateProfilePanel)
			GameEventManager.showCreateProfilePanel -= ShowPanel;
	}
	
	private	void OnCenter(GameObject go)
	{
		this.selectedAvatarID = go.GetComponent<AvatarScrollItemView>().ID;
		this.UpdateView ();
	}
	
	void Update()
	{
		// update alpha
		this.mainPanel.alpha = Mathf.Lerp(this.mainPanel.alpha, this.alpha, 20 * Time.unscaledDeltaTime);
		
		// Item scaling and fading run only while the panel is open, though the panel alpha keeps
		// easing every frame.
		if (!this.isOpen)
			return;
		
		// Recomputed each frame, so a changed screen width moves the centre reference.
		this.centerScreen.x =  Screen.width / 2f;
		
		// update all avatars views
		foreach (AvatarScrollItemView view in this.avatarViews)
		{
			this.UpdateScaleView(view);
			this.UpdateAlphaView(view);
		}
		
	}
	
	public void SetPlayerName()
	{
		// Empty input leaves the stored name unchanged. Non-empty input is saved upper-cased, and
		// views are refreshed either way.
		if (!string.IsNullOrEmpty(this.inputField.value))
		{
			AppInfo.SetPlayerName(this.inputField.value.ToUpper());
		}
		
		GameEventManager.SendUpdateView();
	}

	// update profile view
	private void UpdateView ()
	{

		// Returns without drawing until the avatar manager exists, since lock state and prices
		// come from it.
		if (AvatarImageManager.Instance == null)
			return;
		
		this.labelNameProfile.text = AppInfo.GetPlayerName();
		
		foreach (var item in this.avatarViews) 
		{
			int avatarId = item.ID;
			
			item.avatarTexture.mainTexture = this.avatarItemsList.GetNormalAvatar(avatarId);
			
			bool isLocked = AvatarImageManager.Instance.IsLocked(avatarId);
			
			if (isLocked)
			{
				item.costRoot.gameObject.SetActive(true);
				item.lockIcon.gameObject.SetActive(true);
			}
			else
			{
				item.costRoot.gameObject.SetActive(false);
				item.lockIcon.gameObject.SetActive(false);
			}
			
			item.labelCost.text = AvatarImageManager.Instance.GetPriceAvatar(avatarId).ToString();
		}
		
		// The price labels and the buy button follow the centred avatar; the button is shown only
		// while that avatar is locked.
		this.priceLabel.text = AvatarImageManager.Instance.GetPriceAvatar(this.selectedAvatarID).ToString();
		this.priceLabelOnPopup.text = AvatarImageManager.Instance.GetPriceAvatar(this.selectedAvatarID).ToString();
		this.buyButton.SetActive(AvatarImageManager.Instance.IsLocked(this.selectedAvatarID));
		
		this.avatarOnPopup.mainTexture = this.avatarItemsList.GetNormalAvatar(this.selectedAvatarID);
	}
	
	// updates avatar view scale
	private void UpdateScaleView(AvatarScrollItemView view)
	{
		screenPosition = camera_.WorldToScreenPoint (view.cashedTransform.position); 
		currentPosition.x = screenPosition.x;

		dist = currentPosition - centerScreen;
		// Distance is normalised to half the screen width, giving 0 at the centre and 1 at the
		// left or right edge, and the curve is sampled at that value. Example: with width 800, an
		// item at x 200 gives 200/400 = 0.5.
		aCom = this.scalingCurve.Evaluate(dist.magnitude / centerScreen.x);
		view.cashedTransform.localScale = new Vector3(aCom, aCom, 1);
	}
	
	// update avatar view alpha
	private void UpdateAlphaView(AvatarScrollItemView view)
	{
		screenPosition = camera_.WorldToScreenPoint (view.cashedTransform.position); 
		currentPosition.x = screenPosition.x;

		dist = currentPosition - centerScreen;
		// Uses the same normalised distance as UpdateScaleView, mapped through alphaCurve to fade
		// the cost and the background.
		aCom = this.alphaCurve.Evaluate(dist.magnitude / centerScreen.x);
		view.costRoot.alpha = aCom;
		view.bg.alpha = aCom;
	}
	
	// selecting current avatar, when panel is wake
	public void SelectCurrentAvatar()
	{
		int avatarID = AppInfo.GetAvatarID ();
		// The saved avatar ID must match an entry in avatarViews, since a missing one yields null
		// here.
		this.centerOnChild.CenterOn(this.GetAvatarViewBy (avatarID).cashedTransform);
	}
	
	private AvatarScrollItemView GetAvatarViewBy(int id)
	{
		foreach (AvatarScrollItemView view in this.avatarViews)
		{
			if (view.ID == id)
				return view;
		}
		
		// Null when no item has the given ID.
		return null;
	}
	
	public void ShowBuyPopup()
	{
		if (AvatarImageManager.Instance.IsLocked (this.selectedAvatarID)) 
		{
			this.buyPopup.SetActive(true);
		}
	}
	
	public void CloseBuyPopup()
	{
		this.buyPopup.SetActive(false);
	}
	
	// покупка аватара
	public void UnlockAvatar()
	{
		// Example: 50 gold and a price of 40 leaves 10 gold, unlocks the avatar and redraws. With
		// 30 gold nothing is charged and the popup closes.
		int price = AvatarImageManager.Instance.GetPriceAvatar (this.selectedAvatarID);
		
		if (AppInfo.GetGold () >= price) 
		{
			AppInfo.AddGold (-price);
			GameEventManager.ActivateCoinsLabelCounter();
			
			AvatarImageManager.Instance.UnlockAvatar (this.selectedAvatarID);
			
			this.UpdateView();
			this.CloseBuyPopup();
		}
		else
		{
			ButtonClick.SendClick(3);
			this.CloseBuyPopup();
		}
	}
	
	public void ShowPanel()
	{
		this.CloseBuyPopup();
		this.UpdateView();
		
		this.alpha = 1;
		this.isOpen = true;
		if (thisIsCreateProfilePanel)
			this.inputField.isSelected = true;
	}
	
	/// <summary>
	/// Closing runs in three stages. An open buy popup is closed first; otherwise a locked
	/// selection opens the popup instead. Only an unlocked selection is saved as the avatar, after
	/// which the panel fades out. The first two stages return early, so finishing can take repeated
	/// calls.
	/// </summary>
	public void ClosePanel()
	{
		print("close edit panel");

		this.UpdateView();
		// closeEditProfile is sent on every call, even when the panel stays open.
		GameEventManager.SendCloseEditProfile();
		
		if (this.buyPopup.activeSelf)
		{
			this.CloseBuyPopup();
			print("return1");
			return;
		}
		
		if (AvatarImageManager.Instance.IsLocked(this.selectedAvatarID))
		{
			this.ShowBuyPopup();
			print("return2");
			return;
		}

		AppInfo.SetAvatarID(this.selectedAvatarID);
		this.alpha = 0;
		this.isOpen = false;
		GameEventManager.SendUpdateView();
	}

	public void ShowMainMenu()
	{
		GameEventManager.SendConnectCloseBut();
	}

	private void Localize()
	{
		this.editLabel.text = Words.edit;
		this.unlockLabel.text = Words.unlocking;
		this.noLabel.text = Words.no;
		if (this.continueLabel)
			this.continueLabel.text = Words.proceed;
	}

	/// <summary>
	/// Marks the game as started, then requests a connection and shows the connecting panel.
	/// </summary>
	public void OpenConnection()
	{
		AppInfo.SetGameStarted();
		GameEventManager.SendConnect();
		GameEventManager.SendShowConnectingPanel();
	}
}
