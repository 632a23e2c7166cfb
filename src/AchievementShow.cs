/*
 * Shows achievement popups one at a time and tracks a daily play streak. Start loads achievement
 * states and updates a consecutive-day counter in PlayerPrefs, which unlocks achievement 10 on the
 * third day. Each event handler passes a fixed achievement number to ShowCurrentAchieve. Its
 * coroutine waits on the static showing flag, fills the popup and raises events. EndShowing runs
 * on the close-button event and releases the flag for the next waiting popup.
 */
using UnityEngine;
using System.Collections;

public class AchievementShow : MonoBehaviour
{
		public AchievementList achievesList;
		public AchievePopupViewController popupController;

		/// <summary>
		/// Shared by all instances as a lock: it is true while a popup is on screen, and waiting
		/// coroutines keep polling until it clears.
		/// </summary>
		public static bool showing;
		
		private void Start ()
		{
				achievesList.LoadStates ();
				showing = false;
				int diffOfDates;
				// Days since the last recorded launch. An absent key reads as 0, so a first launch
				// gives today's day of year.
				diffOfDates =  System.DateTime.Now.Date.DayOfYear - PlayerPrefs.GetInt("PrevDateTime");
				// Handles the wrap across New Year. If the last save was day 365 of a non-leap
				// year and today is day 1, then 1 - 365 = -364, and adding 365 gives 1.
				if (diffOfDates < 0) {
					int prevYear = System.DateTime.Now.Year - 1;
					diffOfDates += System.DateTime.IsLeapYear (prevYear) ? 366 : 365;
				}

				// A one-day gap extends the streak and a longer gap restarts it at 1. A same-day
				// launch (0) leaves it unchanged.
				if (diffOfDates==1){
					PlayerPrefs.SetInt("DateTimeQueue", PlayerPrefs.GetInt("DateTimeQueue")+1);
				}else if(diffOfDates>1)
					PlayerPrefs.SetInt("DateTimeQueue",1);
				
				int count = PlayerPrefs.GetInt("DateTimeQueue");
				string achieveName="ElitePlayer";
				PlayerPrefs.SetInt (achieveName+"Count",count);
				// Fires only on exactly the third consecutive day, and only once, because the
				// stored flag is set before showing.
				if (count==3 &&(PlayerPrefs.GetInt(achieveName) < 1)) {
					PlayerPrefs.SetInt(achieveName,1);
					ShowElitePlayerAchieve();	
				}
				// Saved last so the next launch measures its gap from today.
				PlayerPrefs.SetInt("PrevDateTime", System.DateTime.Now.Date.DayOfYear);
		}

		private IEnumerator CheckAndLoadData (int num)
		{
				// The do-while always waits at least 0.1 s, even when nothing is showing. It then
				// polls every 0.1 to 0.3 s until the flag clears.
				do {
						yield return new WaitForSeconds (Random.Range (0.1f, 0.3f));
				} while (showing);
		
				showing = true;
		
				// num selects the achievement record and the row of AchieveBoardShow.achWords.
				// Column 0 of that row is the name and column 1 the description.
				AchieveItem achievement = achievesList.GetAchieve (num);
		
				// Unlocks on every call, whether or not a popup follows.
				achievesList.SetUnlocked (achievement.id, true);
				popupController.iconTex.mainTexture = achievement.texIcon;
		
				popupController.nameAchieveLabel.text = AchieveBoardShow.achWords [num, 0];
				popupController.descriptionAchieveLabel.text = AchieveBoardShow.achWords [num, 1];
			
				GameEventManager.SendShowAchieveById (num);
		
				GameEventManager.SendAchieveImage (achievement.texIcon); //send achieve image to board
		
				// An already seen achievement opens no popup. The lock and the window flag are
				// released here, since EndShowing would not run for it.
				if (!achievement.showed) {
						achievesList.SetShowed (achievement.id, true);
						GameController.isOpenAchievmentWindow = true;
						GameEventManager.ShowAchievements ();	
				} else {
						showing = false;	
						GameController.isOpenAchievmentWindow = false;
				}
				yield return new WaitForSeconds (0.1f);
		}
		
		private void OnEnable ()
		{
				GameEventManager.showSeaWolfAchieve += new GameEventManager.Alert (ShowSeaWolfAchieve);
				GameEventManager.showFleetAdmiralAchieve += new GameEventManager.Alert (ShowFleetAdmiralAchieve);
				GameEventManager.showGeniusOfStrategyAchieve += new GameEventManager.Alert (ShowGeniusOfStrategyAchieve);
				GameEventManager.showSniperAchieve += new GameEventManager.Alert (ShowSniperAchieve);
				GameEventManager.showSurvivalAchieve += new GameEventManager.Alert (ShowSurvivalAchieve);
				GameEventManager.showSharpEyeAchieve += new GameEventManager.Alert (ShowSharpEyeAchieve);
				GameEventManager.showPetOfFortuneAchieve += new GameEventManager.Alert (ShowPetOfFortuneAchieve);
				GameEventManager.showManOfCourageAchieve += new GameEventManager.Alert (ShowManOfCourageAchieve);
				GameEventManager.showInvincibleWarriorAchieve += new GameEventManager.Alert (ShowInvincibleWarriorAchieve);

				GameEventManager.achieveMenuCloseButClick += new GameEventManager.Alert (EndShowing);
		}
	
		private void OnDisable ()
		{
				// Removing a newly created delegate works because C# delegates compare equal by
				// target and method.
				GameEventManager.showSeaWolfAchieve -= new GameEventManager.Alert (ShowSeaWolfAchieve);
				GameEventManager.showFleetAdmiralAchieve -= new GameEventManager.Alert (ShowFleetAdmiralAchieve);
				GameEventManager.showGeniusOfStrategyAchieve -= new GameEventManager.Alert (ShowGeniusOfStrategyAchieve);
				GameEventManager.showSniperAchieve -= new GameEventManager.Alert (ShowSniperAchieve);
				GameEventManager.showSurvivalAchieve -= new GameEventManager.Alert (ShowSurvivalAchieve);
				GameEventManager.showSharpEyeAchieve -= new GameEventManager.Alert (ShowSharpEyeAchieve);
				GameEventManager.showPetOfFortuneAchieve -= new GameEventManager.Alert (ShowPetOfFortuneAchieve);
				GameEventManager.showManOfCourageAchieve -= new GameEventManager.Alert (ShowManOfCourageAchieve);
				GameEventManager.showInvincibleWarriorAchieve -= new GameEventManager.Alert (ShowInvincibleWarriorAchieve);

				GameEventManager.achieveMenuCloseButClick -= new GameEventManager.Alert (EndShowing);
		}
	
		/// <summary>
		/// Each handler passes a fixed number, from 1 to 10 across these methods, then logs an
		/// analytics event with the display name.
		/// </summary>
		public void ShowSeaWolfAchieve ()
		{
				ShowCurrentAchieve (1);
				AnalyticsEvent.Send ("Achievement Popup Show", "Achieve", "Sea Wolf");
		}

		public void ShowFleetAdmiralAchieve ()
		{
				ShowCurrentAchieve (2);
				AnalyticsEvent.Send ("Achievement Popup Show", "Achieve", "Fleet Admiral");
		}

		public void ShowGeniusOfStrategyAchieve ()
		{
				ShowCurrentAchieve (3);
				AnalyticsEvent.Send ("Achievement Popup Show", "Achieve", "Genius of Strategy");
		}

		public void ShowSniperAchieve ()
		{
				ShowCurrentAchieve (4);
				AnalyticsEvent.Send ("Achievement Popup Show", "Achieve", "Sniper");
		}

		public void ShowSurvivalAchieve ()
		{
				ShowCurrentAchieve (5);
				AnalyticsEvent.Send ("Achievement Popup Show", "Achieve", "Survival");
		}

		public void ShowSharpEyeAchieve ()
		{
				ShowCurrentAchieve (6);
				AnalyticsEvent.Send ("Achievement Popup Show", "Achieve", "Sharp Eye");
		}

		public void ShowPetOfFortuneAchieve ()
		{	
				ShowCurrentAchieve (7);
				AnalyticsEvent.Send ("Achievement Popup Show", "Achieve", "Pet of Fortune");
		}

		public void ShowManOfCourageAchieve ()
		{
				ShowCurrentAchieve (8);
				AnalyticsEvent.Send ("Achievement Popup Show", "Achieve", "Man of Courage");
		}

		public void ShowInvincibleWarriorAchieve ()
		{
				ShowCurrentAchieve (9);
				AnalyticsEvent.Send ("Achievement Popup Show", "Achieve", "Invincible Warrior");
		}

		public void ShowElitePlayerAchieve(){
				ShowCurrentAchieve (10);
				AnalyticsEvent.Send ("Achievement Popup Show", "Achieve", "Elite Player");
		}

		private void ShowCurrentAchieve (int achieveNum)
		{
				// The window flag is set at once, while the coroutine may still be waiting for an
				// earlier popup to close.
				StartCoroutine (CheckAndLoadData (achieveNum));
				GameEventManager.SendShareLinkId (achieveNum);
				GameController.isOpenAchievmentWindow = true;
		}

		/// <summary>
		/// Clearing showing lets the next waiting coroutine proceed.
		/// </summary>
		private void EndShowing ()
		{
				GameController.isOpenAchievmentWindow = false;
				showing = false;
		}
}
