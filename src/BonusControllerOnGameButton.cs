/*
 * Drives an in-game super-weapon button for one weapon type, showing either a price with a buy
 * button or the other button depending on how many of that weapon are stored for the current
 * level. Start reads the level, stored count, price and amount, then UpdateView sets the display.
 * UpdateView also runs on every updateView event while the component is enabled. Weapon clicks
 * arrive as global events that every instance receives, but only the instance whose weaponType
 * matches acts, spending one charge if any remain or otherwise trying to buy.
 */
using UnityEngine;

public class BonusControllerOnGameButton : MonoBehaviour {
	/// <summary>
	/// The inspector value is replaced in Start by AppInfo.GetLevel().
	/// </summary>
	public int epochID = 1;
	public BonusList bonusList;
	public SuperWeaponType weaponType;
	public UILabel priceLabel;
	int count;
	int price;
	int amount;
	public GameObject buyButton;
	public GameObject subButton;

	// Use this for initialization
	void Start () {
		epochID=AppInfo.GetLevel();
		count=GetCount();
		// Price and amount are read once here and not refreshed later.
		price = bonusList.GetBonusById (weaponType, epochID).price;
		amount = bonusList.GetBonusById (weaponType, epochID).amount;
		UpdateView();
	}

	/// <summary>
	/// Pairing these subscriptions with OnDisable stops the static events from calling a disabled
	/// button.
	/// </summary>
	void OnEnable(){
		GameEventManager.updateView+=UpdateView;
		GameEventManager.superbombButClick+=SuperBombClick;
		GameEventManager.homingButClick+=HomingClick;
		GameEventManager.intelligenceButClick+=IntelligenceClick;
	}

	void OnDisable(){
		GameEventManager.updateView-=UpdateView;
		GameEventManager.superbombButClick-=SuperBombClick;
		GameEventManager.homingButClick-=HomingClick;
		GameEventManager.intelligenceButClick-=IntelligenceClick;
	}

	/// <summary>
	/// A weapon type with no case here yields 0, which UpdateView treats as nothing stored.
	/// </summary>
	int GetCount(){
		int c = 0;
		switch(weaponType){
		case SuperWeaponType.Superbomb:
			c = AppInfo.GetBombsCount(epochID);
			break;
		case SuperWeaponType.Homing:
			c = AppInfo.GetHomingsCount(epochID);
			break;
		case SuperWeaponType.Intelligence:
			c = AppInfo.GetIntelligencesCount(epochID);
			break;
		}

		return c;
	}

	void AddCount(int cnt){
		switch(weaponType){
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

	void UpdateView(){
		count = GetCount ();

		// With a count of 0 the price and buy button show, while a count of 3 blanks the label and
		// shows subButton.
		if (count <= 0) {
			priceLabel.text=price.ToString();
			buyButton.SetActive(true);
			subButton.SetActive(false);
		} else {
			priceLabel.text=string.Empty;
			buyButton.SetActive(false);
			subButton.SetActive(true);
		}
	}

	public void BuyBonus(){
		// Equal gold is enough, so gold 50 against price 50 leaves 0 gold and adds amount charges.
		if (AppInfo.GetGold () >= price){
			AppInfo.AddGold(-price);
			GameEventManager.ActivateCoinsLabelCounter();
			AddCount(amount);
		} else {
			// Without enough gold the stored count is left unchanged.
			PurchaseClick.SendBuyId(1);
			GameEventManager.SendCoinsLabelReaction(false);
		}
		
		// Broadcasting makes every subscribed button refresh, not just this one.
		GameEventManager.SendUpdateView ();
	}

	public void UseBonus(){

	}

	void SuperBombClick(){
		if (weaponType == SuperWeaponType.Superbomb) {
			if(AppInfo.GetBombsCount(AppInfo.GetLevel()) > 0){
				AppInfo.UseBomb(AppInfo.GetLevel());
				GameEventManager.SendSuperbombLaunch ();

                AnalyticsEvent.Send("Button click", "Superweapon", "Superbomb");
			}else{
				// With no charges the click only attempts a purchase and launches nothing in the
				// same click.
				BuyBonus();

                AnalyticsEvent.Send("Button click", "Superweapon", "Superbomb not enough");
			}
			// The count sent is read after the use or purchase, so it reflects the new total.
			GameEventManager.SendSuperbombCount(AppInfo.GetBombsCount(AppInfo.GetLevel()));
			GameEventManager.SendUpdateView ();
		}
	}

	void HomingClick(){
		if (weaponType == SuperWeaponType.Homing) {
			if(AppInfo.GetHomingsCount(AppInfo.GetLevel()) > 0){
				AppInfo.UseHoming(AppInfo.GetLevel());
				GameEventManager.SendHomingLaunch ();

                AnalyticsEvent.Send("Button click", "Superweapon", "Homing");
			}else{
				BuyBonus();

                AnalyticsEvent.Send("Button click", "Superweapon", "Homing not enough");
			}
			GameEventManager.SendHomingCount(AppInfo.GetHomingsCount(AppInfo.GetLevel()));
			GameEventManager.SendUpdateView ();
		}
	}

	void IntelligenceClick(){
		if (weaponType == SuperWeaponType.Intelligence) {
			if(AppInfo.GetIntelligencesCount(AppInfo.GetLevel()) > 0){
				AppInfo.UseIntelligence(AppInfo.GetLevel());
				GameEventManager.SendIntelligenceLaunch ();

                AnalyticsEvent.Send("Button click", "Superweapon", "Intelligence");
			}else{
				BuyBonus();

                AnalyticsEvent.Send("Button click", "Superweapon", "Intelligence not enough");
			}
			GameEventManager.SendIntelligenceCount(AppInfo.GetIntelligencesCount(AppInfo.GetLevel()));
			GameEventManager.SendUpdateView ();
		}
	}
}
