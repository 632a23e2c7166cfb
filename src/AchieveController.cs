/*
 * Keeps per-battle counters for moves, the current hit streak and the current kill streak. When
 * game code calls a Check method, it compares those counters or persistent AppInfo values against
 * thresholds, stores the progress through AppInfo and raises a GameEventManager event on unlock.
 * The counters live only in this component and start at zero in Start. Callers must increment and
 * clear them in step with play, because each Check reads whatever the counters hold at that
 * moment. Most unlock flags are stored as 1 behind a less-than-1 guard, so their event fires once.
 */
using UnityEngine;

public class AchieveController : MonoBehaviour {
	
	int achieveMoveCount;
	/// <summary>
	/// Hit streak, reset by CleanAchieveHitQueue. The Sniper, SharpEye and PetOfFortune checks read
	/// it.
	/// </summary>
	int achieveHitQueue;
	/// <summary>
	/// Kill streak, reset by CleanAchieveKilledShipQueue. Fleet Admiral needs exactly 2.
	/// </summary>
	int achieveKilledShipQueue;
	
	void Start () {
		achieveMoveCount = achieveHitQueue = achieveKilledShipQueue = 0;
	}
	
	public void IncreaseAchieveHitQueue () {	achieveHitQueue++;	}
	
	public void CleanAchieveHitQueue () { achieveHitQueue = 0; }
	
	public void IncreaseAchieveMoveCount () {	achieveMoveCount++;	}
	
	public void IncreaseAchieveKilledShipQueue () {	achieveKilledShipQueue++;	}
	
	public void CleanAchieveKilledShipQueue () {	achieveKilledShipQueue = 0;	}
	
	/// <summary>
	/// Each call adds one to a persistent ship count. The achievement unlocks only at exactly 50:
	/// with 49 stored, a call makes it 50, sets the flag and sends the event. Every later call
	/// passes 50 and returns early.
	/// </summary>
	public void CheckSeaWolfProgress () {
		AppInfo.SetSeaWolfShipsCount (AppInfo.GetSeaWolfShipsCount () + 1);
		// The stored count is the ship count, read after the increment.
		AppInfo.SetSeaWolfCount (AppInfo.GetSeaWolfShipsCount ());
		if (AppInfo.GetSeaWolfShipsCount () == 50) {
			AppInfo.SetSeaWolf (1);
		} else {
			return;
		}
		GameEventManager.SendShowSeaWolfAchieve ();
	}
	
	public void CheckFleetAdmiralProgress () {
		AppInfo.SetFleetAdmiralCount (achieveKilledShipQueue);
		// Only a streak of exactly 2 reaches the event. The flag is set only when not already
		// unlocked, but the event is sent on every call that sees 2.
		if (achieveKilledShipQueue == 2) {
			if (AppInfo.GetFleetAdmiral () < 1)
				AppInfo.SetFleetAdmiral (1);
		} else {
			return;
		}
		GameEventManager.SendShowFleetAdmiralAchieve ();
	}

	/// <summary>
	/// Unlocks on the first call whatever count is passed. The count is only stored as progress.
	/// </summary>
	public void CheckGeniusOfStrategyProgress (int playerShipsCount) {
		AppInfo.SetGeniusOfStrategyCount (playerShipsCount);
		print ("AppInfo.GetGeniusOfStrategy () " + AppInfo.GetGeniusOfStrategy ());
		if (AppInfo.GetGeniusOfStrategy () < 1) {
			AppInfo.SetGeniusOfStrategy (1);
			GameEventManager.SendShowGeniusOfStrategyAchieve ();
		}
	}
	
	public void CheckSniperProgress () {
		// Needs at least 4 hits in a row, since the test is more than 3.
		if (achieveHitQueue > 3 && AppInfo.GetSniper () < 1) {
			AppInfo.SetSniper (1);
			AppInfo.SetSniperCount(1);
			GameEventManager.SendShowSniperAchieve ();
		}
	}
	
	public void CheckSurvivalProgress (int playerShipsCount) {
		if (playerShipsCount == 1 && AppInfo.GetSurvival () < 1) {
			AppInfo.SetSurvival (1);
			AppInfo.SetSurvivalCount (1);
			GameEventManager.SendShowSurvivalAchieve ();
		}
	}
	
	public void CheckSharpEyeProgress () {
		AppInfo.SetSharpEyeCount (achieveHitQueue);
		// Progress stored is the raw hit streak. Only a streak of exactly 3 unlocks; 4 and 5 pass
		// the range test and do nothing.
		if (achieveHitQueue > 2 && achieveHitQueue < 6) {
			if (achieveHitQueue == 3 && AppInfo.GetSharpEye () < 1) {
				AppInfo.SetSharpEye (1);
				GameEventManager.SendShowSharpEyeAchieve ();
			}
		} else {
			return;
		}
	}
	
	public void CheckPetOfFortuneProgress () {
		// Rewards a hit on the very first move: one move counted and one hit in the streak.
		if (achieveHitQueue == 1 && achieveMoveCount == 1 && AppInfo.GetPetOfFortune () < 1) {
			AppInfo.SetPetOfFortune (1);
			AppInfo.SetPetOfFortuneCount (1);
			GameEventManager.SendShowPetOfFortuneAchieve ();
		}
	}

	public void CheckManOfCourageProgress() {
		// The persistent count grows by one per call and unlocks at exactly 10.
		AppInfo.SetManOfCourageCount( AppInfo.GetManOfCourageCount() + 1 );
		if(AppInfo.GetManOfCourageCount () == 10  && AppInfo.GetManOfCourage () < 1 ) {
			AppInfo.SetManOfCourage ( 1 );
			GameEventManager.SendShowManOfCourageAchieve();
		}
	}

	public void CheckInvincibleWarriorProgress() {
		// Keeps the highest battle streak reported by GetBattlesQueue, so progress never goes
		// down. Unlocks when it equals 3, and also sets the window flag that AchieveCloseBut
		// clears.
		if ( AppInfo.GetInvincibleWarriorCount() < AppInfo.GetBattlesQueue() )
			AppInfo.SetInvincibleWarriorCount( AppInfo.GetBattlesQueue() );

		if( AppInfo.GetInvincibleWarriorCount() == 3 && AppInfo.GetInvincibleWarrior() < 1 ) {
			AppInfo.SetInvincibleWarrior( 1 );
			GameController.isOpenAchievmentWindow = true;
			GameEventManager.SendShowInvincibleWarriorAchieve();
		}
	}
}
