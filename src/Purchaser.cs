using UnityEngine;
using Billing;

/// <summary>
/// The purchase manager: buys what PurchaseClick sends and restores for RestorePurchasesClick through the
/// store, with the wait alert shown while the store answers. Ids: 0 removes the ads; 1, 2 and 3 are the
/// bag, chest and treasure of gold, worth the remote config's first, second and third InappValueMoney.
/// </summary>
public class Purchaser : MonoBehaviour {

	public static Purchaser instance;
	public static bool isInitialized = false;
	public static bool isAmazon = false;

	public delegate void Alert();
	public static event Alert showWait;
	public static event Alert closeWait;
	public static event Alert showNoInternet;

	static readonly string[] products = { "remove_ads", "bag_of_gold", "chest_of_gold", "treasure_of_gold" };
	static readonly string[] goldValues = { null, "firstInappValueMoney", "secondInappValueMoney", "thirdInappValueMoney" };

	void Awake () {
		instance = this;
	}

	void OnEnable () {
		PurchaseClick.buyClick += Buy;
		RestorePurchasesClick.restoreClick += Restore;
	}

	void OnDisable () {
		PurchaseClick.buyClick -= Buy;
		RestorePurchasesClick.restoreClick -= Restore;
	}

	public void Initialize () {
		Store.Initialize(products, done => isInitialized = done);
	}

	void Buy (int id) {
		if (!StartPurchase())
			return;
		Store.Buy(products[id], paid => {
			EndPurchase();
			if (paid)
				Grant(id);
		});
	}

	/// <summary>
	/// Only the removal of ads comes back; the gold packs are used up when bought.
	/// </summary>
	void Restore () {
		if (!StartPurchase())
			return;
		Store.Restore(owned => {
			EndPurchase();
			if (System.Array.IndexOf(owned, products[0]) >= 0) {
				Grant(0);
				AppInfo.SetRestorePurchases();
			}
		});
	}

	bool StartPurchase () {
		if (!InternetChecker.internetOn) {
			if (showNoInternet != null)
				showNoInternet();
			return false;
		}
		GameEventManager.SendIsPurchasingNow();
		if (showWait != null)
			showWait();
		return true;
	}

	void EndPurchase () {
		if (closeWait != null)
			closeWait();
		GameEventManager.SendIsNOTPurchasingNow();
	}

	void Grant (int id) {
		if (id == 0) {
			AppInfo.SetNoAds();
			GameEventManager.SendDisableAds();
		} else {
			AppInfo.AddGold(GCCconfigsHandler.GetParamConfigToInt(goldValues[id]));
			GameEventManager.ActivateCoinsLabelCounter();
		}
	}
}
