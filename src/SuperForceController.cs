/*
 * Handles three superweapons for the current level. Start sends each stored count. Each click
 * handler spends one and launches the weapon if any is left, and otherwise opens the shop. Either
 * way it logs an analytics event, resends the fresh count and asks for a view update, so the
 * display follows every click. Counts are read and spent per level, using AppInfo.GetLevel.
 */
using UnityEngine;

public class SuperForceController : MonoBehaviour {
	
	void Start () {
		GameEventManager.SendSuperbombCount (AppInfo.GetBombsCount (AppInfo.GetLevel ()));
		GameEventManager.SendHomingCount (AppInfo.GetHomingsCount (AppInfo.GetLevel ()));
		GameEventManager.SendIntelligenceCount (AppInfo.GetIntelligencesCount (AppInfo.GetLevel ()));
	}

	void OnEnable () {}

	void OnDisable () {}

	/// <summary>
	/// The count is read again after UseBomb, so a player with 1 bomb gets 0 sent. With 0 bombs the
	/// shop opens and 0 is resent.
	/// </summary>
	void SuperbombClick () {
		if (AppInfo.GetBombsCount (AppInfo.GetLevel ()) > 0) {
			AppInfo.UseBomb (AppInfo.GetLevel ());
			GameEventManager.SendSuperbombLaunch ();
			AnalyticsEvent.Send ("Button click", "Superweapon", "Superbomb");
		} else {
			OpenShop ();
		AnalyticsEvent.Send ("Button click", "Superweapon", "Superbomb not enough");
		}
		GameEventManager.SendSuperbombCount (AppInfo.GetBombsCount (AppInfo.GetLevel ()));
		GameEventManager.SendUpdateView ();
	}

	void HomingClick () {
		if (AppInfo.GetHomingsCount (AppInfo.GetLevel ()) > 0) {
			AppInfo.UseHoming (AppInfo.GetLevel ());
			GameEventManager.SendHomingLaunch ();
			AnalyticsEvent.Send ("Button click", "Superweapon", "Homing");
		} else {
			OpenShop ();
		AnalyticsEvent.Send ("Button click", "Superweapon", "Homing not enough");
		}
		GameEventManager.SendHomingCount (AppInfo.GetHomingsCount (AppInfo.GetLevel ()));
		GameEventManager.SendUpdateView ();
	}

	void IntelligenceClick () {
		if (AppInfo.GetIntelligencesCount (AppInfo.GetLevel ()) > 0) {
			AppInfo.UseIntelligence (AppInfo.GetLevel ());
			GameEventManager.SendIntelligenceLaunch ();	
			AnalyticsEvent.Send ("Button click", "Superweapon", "Intelligence");
		} else {
			OpenShop ();
		AnalyticsEvent.Send ("Button click", "Superweapon", "Intelligence not enough");
		}
		GameEventManager.SendIntelligenceCount (AppInfo.GetIntelligencesCount (AppInfo.GetLevel ()));
		GameEventManager.SendUpdateView ();
	}

	/// <summary>
	/// Opens the shop by raising the same event as the harbour button.
	/// </summary>
	void OpenShop () {
		GameEventManager.SendHarbourButClick ();
	}
}
