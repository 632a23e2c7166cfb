/*
 * Drives the harbour screen, where three epoch widgets sit in a centring scroll. Blocking overlays
 * depend on which widget is centred and whether its epoch is locked. In a game harbour, only the
 * widget for the current level is active. The panel, its target alpha, the speed and the Show and
 * Hide handlers come from BaseViewController.
 */
using UnityEngine;

public class HarbourViewConteroller : BaseViewController
{
	public UIWidget antiqWidget;
	public UIWidget middleWidget;
	public UIWidget modernWidget;

	public GameObject antiwBlock;
	public GameObject middleBlock;
	public GameObject modernBlock;

	public UICenterOnChild centerOnChild;

	public GameObject selectedView;
	
	public bool lockMiddle;
	public bool lockPresent;
	public bool isGameHarbour;

	void Start()
	{
		if(this.isGameHarbour)
		{
			// Levels 1, 2 and 3 map to the antique, middle and modern widgets; any other level
			// hides all three.
			this.antiqWidget.gameObject.SetActive(AppInfo.GetLevel() == 1);
			this.middleWidget.gameObject.SetActive(AppInfo.GetLevel() == 2);
			this.modernWidget.gameObject.SetActive(AppInfo.GetLevel() == 3);
		}
	}
	
	void OnEnable()
	{
		this.centerOnChild.onCenter += OnCenter;
		GameEventManager.harbourButClick += Show;
		GameEventManager.closeHarbourButClick += Hide;
	}

	void OnDisable()
	{
		this.centerOnChild.onCenter -= OnCenter;
		GameEventManager.harbourButClick -= Show;
		GameEventManager.closeHarbourButClick -= Hide;
	}

	private void OnCenter(GameObject go)
	{
		this.selectedView = go;
		UpdateView();
	}

	override protected void AdditionalUpdate()
	{
		this.panel.alpha = Mathf.Lerp(this.panel.alpha, this.alpha, this.speed * Time.deltaTime);
		// Lock flags and overlays refresh only while the target alpha is exactly zero. While the
		// screen is shown, they keep the state from the last hidden frame.
		if (this.alpha != 0)
			return;

		if(AppInfo.IsEpochLocked(2))
			this.lockMiddle = true;
		else
			this.lockMiddle = false;

		if(AppInfo.IsEpochLocked(3))
			this.lockPresent = true;
		else
			this.lockPresent = false;

		UpdateView();
	}

	/// <summary>
	/// The antique block hides when its widget is centred. The middle and modern blocks hide only
	/// when centred and unlocked, and locked epochs are drawn at half alpha.
	/// </summary>
	private void UpdateView()
	{
		if(this.selectedView == this.antiqWidget.gameObject)
		{
			this.antiwBlock.SetActive(false);
		}
		else
		{
			this.antiwBlock.SetActive(true);
		}

		if(this.selectedView == this.middleWidget.gameObject)
		{
			this.middleBlock.SetActive(lockMiddle);
		}
		else
		{
			this.middleBlock.SetActive(true);
		}

		if(this.selectedView == this.modernWidget.gameObject)
		{
			this.modernBlock.SetActive(lockPresent);
		}
		else
		{
			this.modernBlock.SetActive(true);
		}

		this.antiqWidget.alpha = 1f;
		this.middleWidget.alpha = !this.lockMiddle? 1f: 0.5f;
		this.modernWidget.alpha = !this.lockPresent? 1f: 0.5f;
	}

}
