/*
 * Displays one super-weapon bonus for an epoch and lets the player buy more of it with gold. Start
 * reads price, amount and icon from bonusList once. UpdateView then redraws the count, the labels
 * and the background from the counts stored in AppInfo. Views stay in sync through
 * GameEventManager.updateView: a purchase adds to the stored count and broadcasts an update, so
 * every subscribed view redraws.
 */
using UnityEngine;

public class BonusViewController : MonoBehaviour
{
	public BonusList bonusList;
	public SuperWeaponType weaponType;
	public UITexture iconBonus;
	public int epochID = 1;
	public UILabel countLabel;
	public UILabel priceLabel;
	public UILabel amountLabel;
	public GameObject bgNormal;
	public GameObject bgZero;
	public GameObject bgAdd;
	public bool showAdd;

	private int count;
	private int price;
	private int amount;
	
	void Start()
	{
		this.count = GetCount();
		// Price and amount are cached here once, so later changes in bonusList are not picked up.
		this.price = bonusList.GetBonusById(weaponType, epochID).price;
		this.amount = bonusList.GetBonusById(weaponType, epochID).amount;
		this.iconBonus.mainTexture = bonusList.GetBonusById(weaponType, epochID).icon;
		UpdateView();
	}
	
	// Подписки на события
	void OnEnable()
	{
		GameEventManager.updateView += UpdateView;
	}
	void OnDisable()
	{
		GameEventManager.updateView -= UpdateView;
	}

	/// <summary>
	/// Any weapon type outside the three handled cases yields a count of zero, so the view shows
	/// the empty background.
	/// </summary>
	private int GetCount()
	{
		int count = 0;
		switch(this.weaponType)
		{
			case SuperWeaponType.Superbomb:
				count = AppInfo.GetBombsCount(epochID);
				break;
			case SuperWeaponType.Homing:
				count = AppInfo.GetHomingsCount(epochID);
				break;
			case SuperWeaponType.Intelligence:
				count = AppInfo.GetIntelligencesCount(epochID);
				break;
		}
		return count;
	}
	
	// Прибавление выбранного количества бонусов
	private void AddCount (int cnt)
	{
		switch(this.weaponType)
		{
			case SuperWeaponType.Superbomb:
				AppInfo.AddBombs(epochID, cnt);
				break;
			case SuperWeaponType.Homing:
				AppInfo.AddHomings(epochID, cnt);
				break;
			case SuperWeaponType.Intelligence:
				AppInfo.AddIntelligences(epochID, cnt);
				break;
		}
		UpdateView();
	}
	
	// Обновление вида бонуса
	private void UpdateView ()
	{
				
		count = GetCount();
		// Zero or negative counts switch to the empty background, and the add background appears
		// then only if showAdd is set.
		if (count <= 0)
		{
			this.bgAdd.SetActive(this.showAdd);
			this.bgNormal.SetActive(false);
			this.bgZero.SetActive(true);
		}
		else
		{
			this.bgAdd.SetActive(false);
			this.bgNormal.SetActive(true);
			this.bgZero.SetActive(false);
		}
		
		this.priceLabel.text = price.ToString();
		this.amountLabel.text = "+" + amount;
		this.countLabel.text = count.ToString();
	}
	
	public void BuyBonus()
	{
		// Example: with 100 gold and a price of 30, gold drops to 70 and the stored count grows by
		// amount. With 20 gold nothing is bought, and a failure reaction is sent to the coin
		// label.
		if (AppInfo.GetGold() >= price)
		{
			AppInfo.AddGold(-price);
			GameEventManager.ActivateCoinsLabelCounter();
			AddCount(amount);
		}
		else
		{
			GameEventManager.SendCoinsLabelReaction(false);
		}
		// The broadcast runs on both paths, so every subscribed bonus view refreshes, this one
		// included.
		GameEventManager.SendUpdateView();
	}

	public void UseBonus()
	{
		
	}
}
