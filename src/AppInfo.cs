/*
 * Keeps the game's persistent settings, progress counters and achievement data in Unity
 * PlayerPrefs, and routes scene changes by scene enum. Most members are static get/set pairs bound
 * to one fixed key. Each getter supplies a default for when that key has never been written, and
 * enums are stored as small integer codes that paired switches translate both ways. The Add, Use
 * and Increase helpers read the stored value, adjust it and write it back. Only inGame and the
 * three bonus counts live in memory instead of in PlayerPrefs.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Application info. Contains functions for playerprefs data.
/// </summary>
public class AppInfo : MonoBehaviour {
	/// <summary>
	/// Flag for info about what scene is loaded.
	/// </summary>
	public static bool inGame;

	/// <summary>
	/// Loads the scene.
	/// </summary>
	/// <param name="scene">Scene.</param>
	public static void LoadScene(Scenes scene) {
		// Any Scenes value not listed below leaves the name empty, and that empty string is still
		// passed on to the loader.
		string sceneName = string.Empty;
		switch (scene) {
		case Scenes.Menu:
			sceneName = "02_Menu";
			break;
		case Scenes.NetLoader:
			sceneName = "03_NetLoader";
			break;
		case Scenes.ShipsArrangement:
			sceneName = "04_Pos";
			break;
		case Scenes.Game:
			sceneName = "05_Game";
			break;
		case Scenes.Result:
			sceneName = "06_Result";
			break;
		}
		// Loading is handed to the shared backStartExit instance rather than done here, unlike
		// LoadSceneQuick.
		backStartExit.instance.LoadScene(sceneName);
	}


	/// <summary>
	/// Gets the game mode.
	/// </summary>
	/// <returns>The game mode.</returns>
	public static GameMode GetGameMode() {
		GameMode gm = GameMode.Single;
		// A missing key reads as code 1, so a fresh install is in Single mode. Because gm is
		// preset, any stored code other than 1 or 2 also yields Single.
		int  code = PlayerPrefs.GetInt("gameMode", 1);
		switch (code){case 1: gm = GameMode.Single; break;case 2: gm = GameMode.Online; break;}
		return gm;
	}

	/// <summary>
	/// Gets the name of the game mode.
	/// </summary>
	/// <returns>The name game mode.</returns>
	public static string GetNameGameMode() {
		// Uses the same codes as GetGameMode, e.g. stored 2 gives "Online". An unrecognised code
		// returns an empty string rather than a fallback name.
		string modeName = string.Empty;
		int  code  = PlayerPrefs.GetInt("gameMode", 1);
		switch (code){case 1: modeName = "Offline"; break;case 2: modeName = "Online"; break;}
		return modeName;
	}

	/// <summary>
	/// Sets the game mode.
	/// </summary>
	/// <param name="mode">Mode.</param>
	public static void SetGameMode(GameMode mode) {
		// Writes code 1 or 2 to match the readers above. Any other GameMode value writes nothing,
		// so the previously stored mode stays in effect.
		switch (mode){
			case GameMode.Single: PlayerPrefs.SetInt("gameMode", 1); break;
			case GameMode.Online: PlayerPrefs.SetInt("gameMode", 2); break;
		}
	}

	/// <summary>
	/// Determines whether the single player mode is set.
	/// </summary>
	/// <returns><c>true</c>, if single player mode is set, <c>false</c> otherwise.</returns>
	public static bool IsSinglePlayerMode() {
		// Compares the raw code, so a stored code such as 3 counts as not single here, while
		// GetGameMode would still report Single for it.
		return PlayerPrefs.GetInt("gameMode", 1) == 1;
	}

	/// <summary>
	/// Loads the scene quick.
	/// </summary>
	/// <param name="sceneName">Scene name.</param>
	public static void LoadSceneQuick(string sceneName){
		// Loads synchronously through SceneManager by raw scene name, skipping the enum mapping
		// and the backStartExit loader.
		SceneManager.LoadScene(sceneName);
	}

	/// <summary>
	/// Determines whether is epoch locked the specified epochId.
	/// </summary>
	/// <returns><c>true</c> if is epoch locked the specified epochId; otherwise, <c>false</c>.</returns>
	/// <param name="epochId">Epoch identifier.</param>
	public static bool IsEpochLocked(int epochId){
		// Preset to unlocked, so epoch 1 and any id outside 1 to 3 always report unlocked.
		bool isLocked = false;
		switch (epochId) {			
		case 1: isLocked = false; break;
		// The key defaults to 0, so epochs 2 and 3 read as locked until UnlockEpoch writes 1 to
		// their key.
		case 2: isLocked = PlayerPrefs.GetInt("medieval", 0) == 0; break;
		case 3: isLocked = PlayerPrefs.GetInt("modern", 0) == 0; break;
		}
		return isLocked;
	}

	/// <summary>
	/// Unlocks the epoch.
	/// </summary>
	/// <param name="epochId">Epoch identifier.</param>
	public static void UnlockEpoch(int epochId){
		// Epoch 1 has no key because it is never locked, and unknown ids are ignored. Nothing here
		// ever writes 0 back, so only DeleteAllData relocks an epoch.
		switch (epochId) {
		case 1: break;
		case 2: PlayerPrefs.SetInt("medieval", 1); break;
		case 3: PlayerPrefs.SetInt("modern", 1); break;
		}
	}


	/// <summary>
	/// Determines whether is ship active in game the specified id.
	/// </summary>
	/// <returns><c>true</c> if is ship active in game the specified id; otherwise, <c>false</c>.</returns>
	/// <param name="id">Identifier.</param>
	public static bool IsShipActiveInGame(int id){
		// The key is built by appending the id, e.g. id 4 gives "shipVisible4". A ship whose key
		// was never set reads as inactive.
		return PlayerPrefs.GetInt("shipVisible" + id, 0) == 1;
	}

	/// <summary>
	/// Sets the ship active in game.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public static void SetShipActiveInGame(int id){
		PlayerPrefs.SetInt("shipVisible" + id, 1);
	}

	/// <summary>
	/// Sets the ship inactive in game.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public static void SetShipInactiveInGame(int id){
		PlayerPrefs.SetInt("shipVisible" + id, 0);
	}

	/// <summary>
	/// Determines whether the game is started.
	/// </summary>
	/// <returns><c>true</c> if the game is started; otherwise, <c>false</c>.</returns>
	public static bool IsGameStarted(){
		// Only SetGameStarted writes this key, so once set it stays true until the data is
		// deleted.
		return PlayerPrefs.GetInt("gameStarted", 0) == 1;
	}

	/// <summary>
	/// Sets the game started.
	/// </summary>
	public static void SetGameStarted(){
		PlayerPrefs.SetInt("gameStarted", 1);
	}

	public static bool IsFirstStart(){
		// The sense is inverted: the default 0 means this is the first start. After SetFirstStart
		// writes 1, this returns false from then on.
		return PlayerPrefs.GetInt("firstStart", 0) == 0;
	}

	public static void SetFirstStart(){
		PlayerPrefs.SetInt("firstStart", 1);
	}

	public static int GetGold(){
		// A player with no stored gold starts with 250.
		return PlayerPrefs.GetInt("gold", 250);
	}

	public static void SetGold(int count){
		PlayerPrefs.SetInt("gold", count);
	}

	public static void AddGold(int count){
		// Read-modify-write on the stored total. A negative count subtracts, and no bound is
		// applied, so the total can go below zero.
		SetGold(GetGold() + count);
	}

	#region Player Name

	public static string GetPlayerName() {
		// Falls back to "Player" until a name is saved.
		return PlayerPrefs.GetString("playerName", "Player");
	} 
	
	public static void SetPlayerName(string name) {
		PlayerPrefs.SetString("playerName", name);
	} 

	#endregion

	#region Loses/Wins/Games

	/// <summary>
	/// These three counts start at 10 and are held only in static memory, so they are not saved and
	/// DeleteAllData does not reset them.
	/// </summary>
	public static int countBombBonuses = 10;
	public static int countIntelligenceBonuses = 10;
	public static int countHomingBonuses = 10;

	/// <summary>
	/// Offline results use keys ending in "_cpu" and online results use keys ending in "_ONLINE",
	/// so the two sets of counts never mix.
	/// </summary>
	public static int GetLosesOffline() {
		return PlayerPrefs.GetInt("lose_count_cpu", 0);
	}

	public static void SetLosesOffline(int count) {
		PlayerPrefs.SetInt("lose_count_cpu", count);
	}

	public static void AddLosesOffline(){
		SetLosesOffline(GetLosesOffline() + 1);
	}

	public static int GetWinsOffline() {
		return PlayerPrefs.GetInt("win_count_cpu", 0);
	}

	public static void SetWinsOffline(int count) {
		PlayerPrefs.SetInt("win_count_cpu", count);
	}

	public static void AddWinsOffline(){
		SetWinsOffline(GetWinsOffline() + 1);
	}

	public static int GetLosesOnline() {
		return PlayerPrefs.GetInt("lose_count_ONLINE", 0);
	}

	public static void SetLosesOnline(int count) {
		PlayerPrefs.SetInt("lose_count_ONLINE", count);
	}

	public static void AddLosesOnline(){
		SetLosesOnline(GetLosesOnline() + 1);
	}

	public static int GetWinsOnline() {
		return PlayerPrefs.GetInt("win_count_ONLINE", 0);
	}

	public static void SetWinsOnline(int count) {
		PlayerPrefs.SetInt("win_count_ONLINE", count);
	}

	public static void AddWinsOnline(){
		SetWinsOnline(GetWinsOnline() + 1);
	}

	/// <summary>
	/// Stored under its own key, apart from the overall "games_count" used by GetGamesTotal.
	/// </summary>
	public static int GetGamesOnline() {
		return PlayerPrefs.GetInt("games_count_ONLINE", 0);
	}
	
	public static void SetGamesOnline(int count) {
		PlayerPrefs.SetInt("games_count_ONLINE", count);
	}


	/// <summary>
	/// Gets the game result.
	/// </summary>
	/// <returns>The game result.</returns>
	public static GameResult GetGameResult() {
		GameResult result = GameResult.Surrendered;
		// Codes 0 to 6 map to results in the order below. A missing key reads as 0, so no recorded
		// result means Surrendered.
		int lastGameEnd = PlayerPrefs.GetInt("result", 0);

		// Unknown codes leave the preset Surrendered. Example: a stored 4 returns MedievalLose.
		switch (lastGameEnd) {
		case 0: result = GameResult.Surrendered; break;
		case 1: result = GameResult.AncientWin; break;
		case 2: result = GameResult.AncientLose; break;
		case 3: result = GameResult.MedievalWin; break;
		case 4: result = GameResult.MedievalLose; break;
		case 5: result = GameResult.ModernWin; break;
		case 6: result = GameResult.ModernLose; break;
		}
		return result;
	}

	/// <summary>
	/// Sets the game result.
	/// </summary>
	/// <param name="result">Result.</param>
	public static void SetGameResult(GameResult result) {
		int lastGameEnd = 0;

		// This table must stay the exact inverse of the one in GetGameResult, or a result saved
		// here will read back as a different one.
		switch (result) {
		case GameResult.Surrendered: lastGameEnd = 0; break;
		case GameResult.AncientWin: lastGameEnd = 1; break;
		case GameResult.AncientLose: lastGameEnd = 2; break;
		case GameResult.MedievalWin: lastGameEnd = 3; break;
		case GameResult.MedievalLose: lastGameEnd = 4; break;
		case GameResult.ModernWin: lastGameEnd = 5; break;
		case GameResult.ModernLose: lastGameEnd = 6; break;
		}
		PlayerPrefs.SetInt("result", lastGameEnd);
	}

	#endregion

	/// <summary>
	/// Gets the games count.
	/// </summary>
	/// <returns>The games count.</returns>
	public static int GetGamesTotal() {
		// Counts every game and is separate from the online-only count.
		return PlayerPrefs.GetInt("games_count", 0);
	}

	/// <summary>
	/// Sets the games count.
	/// </summary>
	public static  void SetGamesTotal(int count) {
		PlayerPrefs.SetInt("games_count", count);
	}

	public static  void IncreaseGamesTotal() {
		// Changes only the overall count. The online games count must be updated separately with
		// SetGamesOnline.
		SetGamesTotal(GetGamesTotal() + 1);
	}

	#region Avatars

	/// <summary>
	/// Gets the avatar ID for network game.
	/// </summary>
	public static int GetAvatarID() {
		// The player's avatar and the enemy's avatar both default to id 3.
		return PlayerPrefs.GetInt("avatarID", 3);
	}

	/// <summary>
	/// Sets the avatar identifier.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public static void SetAvatarID(int id) {
		PlayerPrefs.SetInt("avatarID", id);
	}

	/// <summary>
	/// Gets the enemy avatar identifier.
	/// </summary>
	/// <returns>The enemy avatar identifier.</returns>
	public static int GetEnemyAvatarID() {
		return PlayerPrefs.GetInt("enemyAvatarID", 3);
	}

	/// <summary>
	/// Sets the enemy avatar identifier.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public static void SetEnemyAvatarID(int id) {
		PlayerPrefs.SetInt("enemyAvatarID", id);
	}

	public static bool IsAvatarUnlocked(int id) {
		// One key per avatar, e.g. "avatarUnlocked2". An avatar that was never unlocked reads 0,
		// which means locked.
		return PlayerPrefs.GetInt("avatarUnlocked" + id, 0) == 1;
	}

	public static void UnlockAvatar(int id) {
		PlayerPrefs.SetInt("avatarUnlocked" + id, 1);
	}

	#endregion


	#region Enemy data

	public static string GetEnemyName(){
		// Defaults to the same "Player" text as the local player's name.
		return PlayerPrefs.GetString("enemyName", "Player");
	}

	public static void SetEnemyName(string s) {
		PlayerPrefs.SetString("enemyName", s);
	}

	public static int GetEnemyRating() {
		// Defaults to 3 when no rating has been received.
		return PlayerPrefs.GetInt("enemyRating", 3);
	}

	public static void SetEnemyRating(int cnt) {
		PlayerPrefs.SetInt("enemyRating", cnt);
	}

	#endregion

	#region Booster counters

	public static int GetBombsCount(int epochID) {
		// Each booster count is kept per epoch under keys such as "bomb2", and every booster
		// starts at 2 in every epoch.
		return PlayerPrefs.GetInt("bomb" + epochID, 2);
	}

	public static void SetBombsCount(int epochID, int count) {
		PlayerPrefs.SetInt("bomb" + epochID, count);
	}

	public static void AddBombs(int epochID, int count) {
		SetBombsCount(epochID, GetBombsCount(epochID) + count);
	}

	public static void UseBomb(int epochID) {
		// Decrements without checking for zero, so a call at 0 stores -1. Callers must check the
		// count first.
		SetBombsCount(epochID, GetBombsCount(epochID) - 1);
	}

	public static int GetHomingsCount(int epochID) {
		return PlayerPrefs.GetInt("homing" + epochID, 2);
	}

	public static void SetHomingsCount(int epochID, int count) {
		PlayerPrefs.SetInt("homing" + epochID, count);
	}

	public static void AddHomings(int epochID, int count) {
		SetHomingsCount(epochID, GetHomingsCount(epochID) + count);
	}
	
	public static void UseHoming(int epochID) {
		// Same per-epoch decrement as UseBomb, with no lower bound.
		SetHomingsCount(epochID, GetHomingsCount(epochID) - 1);
	}

	public static int GetIntelligencesCount(int epochID) {
		// Intelligence boosters use the "intel" key prefix and the same default of 2 per epoch.
		return PlayerPrefs.GetInt("intel" + epochID, 2);
	}
	
	public static void SetIntelligencesCount(int epochID, int count) {
		PlayerPrefs.SetInt("intel" + epochID, count);
	}
	
	public static void AddIntelligences(int epochID, int count) {
		SetIntelligencesCount(epochID, GetIntelligencesCount(epochID) + count);
	}
	
	public static void UseIntelligence(int epochID) {
		SetIntelligencesCount(epochID, GetIntelligencesCount(epochID) - 1);
	}
	#endregion

	#region GameSpeed

	public static int GetGameSpeed(){
		// Stored as a plain int type code with default 0. What each value means is left to the
		// callers.
		return PlayerPrefs.GetInt("GameSpeedType", 0);
	}

	public static void SetGameSpeed(int speed){
		PlayerPrefs.SetInt("GameSpeedType", speed);
	}

	#endregion

	#region DifficultyType

	public static int GetDifficultyType() {
		// The default difficulty code is 1, not 0.
		return PlayerPrefs.GetInt("DifficultyType", 1);
	}
	
	public static void SetDifficultyType(int type) {
		PlayerPrefs.SetInt("DifficultyType", type);
	}

	#endregion

	#region Level

	public static int GetLevel(){
		// Defaults to 1. GetCountOfShipsInAge reads this value to size the fleet.
		return PlayerPrefs.GetInt("level", 1);
	}

	public static void SetLevel(int level){
		PlayerPrefs.SetInt("level", level);
	}

	#endregion

	#region Try Achievement Count

	public static int GetShotsCount() {
		return PlayerPrefs.GetInt("shotCount", 0);
	}
	
	public static void SetShotsCount(int count) {
		PlayerPrefs.SetInt("shotCount", count);
	}
	
	public static void IncreaseShotsCount() {
		// Adds one to the stored shot count. CleanShotsCount sets it back to 0.
		SetShotsCount(GetShotsCount() + 1);
	}

	public static void CleanShotsCount() {
		SetShotsCount(0);
	}

	#endregion

	#region Battles Achievements

	public static int GetBattlesQueue() {
		return PlayerPrefs.GetInt("battlesQueue", 0);
	}
	
	public static void SetBattlesQueue(int count) {
		PlayerPrefs.SetInt("battlesQueue", count);
	}
	
	public static void IncreaseBattlesQueue() {
		// Adds one to the stored battle count. CleanBattlesQueue sets it back to 0.
		SetBattlesQueue(GetBattlesQueue() + 1);
	}

	public static void CleanBattlesQueue() {
		SetBattlesQueue(0);
	}

	#endregion
	#region Defeat Achievements

	/// <summary>
	/// Each achievement below is kept in a key named after it plus a second key with a "Count"
	/// suffix, and every key defaults to 0.
	/// </summary>
	public static int GetSeaWolfShipsCount() {
		return PlayerPrefs.GetInt("SeaWolfShipCount", 0);
	}
	
	public static void SetSeaWolfShipsCount(int count) {
		PlayerPrefs.SetInt("SeaWolfShipCount", count);
	}



	public static int GetSeaWolf() {
		return PlayerPrefs.GetInt("SeaWolf", 0);
	}
	
	public static void SetSeaWolf(int count) {
		PlayerPrefs.SetInt("SeaWolf", count);
	}
	
	public static int GetSeaWolfCount() {
		return PlayerPrefs.GetInt("SeaWolfCount", 0);
	}
	
	public static void SetSeaWolfCount(int count) {
		PlayerPrefs.SetInt("SeaWolfCount", count);
	}



	public static int GetFleetAdmiral() {
		return PlayerPrefs.GetInt("FleetAdmiral", 0);
	}
	
	public static void SetFleetAdmiral(int count) {
		PlayerPrefs.SetInt("FleetAdmiral", count);
	}
	
	public static int GetFleetAdmiralCount() {
		return PlayerPrefs.GetInt("FleetAdmiralCount", 0);
	}
	
	public static void SetFleetAdmiralCount(int count) {
		PlayerPrefs.SetInt("FleetAdmiralCount", count);
	}



	public static int GetGeniusOfStrategy() {
		return PlayerPrefs.GetInt("GeniusOfStrategy", 0);
	}
	
	public static void SetGeniusOfStrategy(int count) {
		PlayerPrefs.SetInt("GeniusOfStrategy", count);
	}
	
	public static int GetGeniusOfStrategyCount() {
		return PlayerPrefs.GetInt("GeniusOfStrategyCount", 0);
	}
	
	public static void SetGeniusOfStrategyCount(int count) {
		PlayerPrefs.SetInt("GeniusOfStrategyCount", count);
	}


	
	public static int GetSniper() {
		return PlayerPrefs.GetInt("Sniper", 0);
	}
	
	public static void SetSniper(int count) {
		PlayerPrefs.SetInt("Sniper", count);
	}
	
	public static int GetSniperCount() {
		return PlayerPrefs.GetInt("SniperCount", 0);
	}
	
	public static void SetSniperCount(int count) {
		PlayerPrefs.SetInt("SniperCount", count);
	}
	
	

	public static int GetSurvival() {
		return PlayerPrefs.GetInt("Survival", 0);
	}
	
	public static void SetSurvival(int count) {
		PlayerPrefs.SetInt("Survival", count);
	}
	
	public static int GetSurvivalCount() {
		return PlayerPrefs.GetInt("SurvivalCount", 0);
	}
	
	public static void SetSurvivalCount(int count) {
		PlayerPrefs.SetInt("SurvivalCount", count);
	}



	public static int GetSharpEye() {
		return PlayerPrefs.GetInt("SharpEye", 0);
	}
	
	public static void SetSharpEye(int count) {
		PlayerPrefs.SetInt("SharpEye", count);
	}
	
	public static int GetSharpEyeCount() {
		return PlayerPrefs.GetInt("SharpEyeCount", 0);
	}
	
	public static void SetSharpEyeCount(int count) {
		PlayerPrefs.SetInt("SharpEyeCount", count);
	}

	#endregion

	#region Victory achievements

	public static int GetPetOfFortune() {
		// The victory achievements use the same name and name-plus-"Count" key pattern as the
		// defeat ones.
		return PlayerPrefs.GetInt("PetOfFortune", 0);
	}
	
	public static void SetPetOfFortune(int count) {
		PlayerPrefs.SetInt("PetOfFortune", count);
	}
	
	public static int GetPetOfFortuneCount() {
		return PlayerPrefs.GetInt("PetOfFortuneCount", 0);
	}
	
	public static void SetPetOfFortuneCount(int count) {
		PlayerPrefs.SetInt("PetOfFortuneCount", count);
	}

	

	public static int GetManOfCourage() {
		return PlayerPrefs.GetInt("ManOfCourage", 0);
	}
	
	public static void SetManOfCourage(int count) {
		PlayerPrefs.SetInt("ManOfCourage", count);
	}
	
	public static int GetManOfCourageCount() {
		return PlayerPrefs.GetInt("ManOfCourageCount", 0);
	}
	
	public static void SetManOfCourageCount(int count) {
		PlayerPrefs.SetInt("ManOfCourageCount", count);
	}
	

	
	public static int GetInvincibleWarrior() {
		return PlayerPrefs.GetInt("InvincibleWarrior", 0);
	}
	
	public static void SetInvincibleWarrior(int count) {
		PlayerPrefs.SetInt("InvincibleWarrior", count);
	}
	
	public static int GetInvincibleWarriorCount() {
		return PlayerPrefs.GetInt("InvincibleWarriorCount", 0);
	}
	
	public static void SetInvincibleWarriorCount(int count) {
		PlayerPrefs.SetInt("InvincibleWarriorCount", count);
	} 

	#endregion

	#region Achievement popups shown

	public static bool IsAchieveShowed(string achieveName) {
		// The key is the achievement name with "Showed" appended, e.g. "Sniper" gives
		// "SniperShowed", so it never collides with the achievement's own counter keys.
		return PlayerPrefs.GetInt(achieveName + "Showed", 0) == 1;
	}

	public static void SetAchieveShowed(string achieveName, bool showed) {
		// Unlike most flags here, this one can be cleared again by passing false.
		PlayerPrefs.SetInt(achieveName + "Showed", showed ? 1 : 0);
	}

	#endregion

	#region MusicData

	public static void SetMusicDefaultParamsLoaded(){
		// Set once after default music settings are applied. The reader treats a missing key as
		// not yet applied.
		PlayerPrefs.SetInt("MusicDefaultParamsLoaded", 1);
	}

	public static bool IsMusicDefaultParamsLoaded(){
		return PlayerPrefs.GetInt("MusicDefaultParamsLoaded", 0) == 1;
	}

	#endregion

	#region SoundData

	public static void SetSoundDefaultParamsLoaded(){
		// Same pattern as the music flag, under its own key, so sound and music defaults are
		// tracked separately.
		PlayerPrefs.SetInt("SoundDefaultParamsLoaded", 1);
	}
	
	public static bool IsSoundDefaultParamsLoaded(){
		return PlayerPrefs.GetInt("SoundDefaultParamsLoaded", 0) == 1;
	}


	#endregion

	#region new stuff

	public static float GetSoundValue() {
		// Sound volume and music volume each default to 0.5 when unset.
		return PlayerPrefs.GetFloat("soundVolume", 0.5f);
	}

	public static void SetSoundValue(float value) {
		PlayerPrefs.SetFloat("soundVolume", value);
	}

	public static float GetMusicValue() {
		return PlayerPrefs.GetFloat("musicVolume", 0.5f);
	}

	public static void SetMusicValue(float value) {
		PlayerPrefs.SetFloat("musicVolume", value);
	}

	public static void SetNoAds() {
		// Stored and returned as an int, where 1 means set and 0 means unset, rather than as a
		// bool.
		PlayerPrefs.SetInt("NoAds", 1);
	}

	public static int GetNoAds() {
		return PlayerPrefs.GetInt("NoAds", 0);
	}
	
	public static void SetRestorePurchases() {
		// Only a 1 is ever written. GetRestorePurchases returns 0 until then.
		PlayerPrefs.SetInt("RestorePurchases", 1);
	}
	
	public static int GetRestorePurchases() {
		return PlayerPrefs.GetInt("RestorePurchases", 0);
	}

	public static void DeleteAllData() {
		// Clears every PlayerPrefs key, so all getters here fall back to their defaults (e.g. gold
		// back to 250, epochs 2 and 3 locked). The static fields keep their in-memory values.
		PlayerPrefs.DeleteAll();
	}

	#endregion

	#region Themes

	public static void SetTheme(int _id) {
		// Theme id 0 is used until another is saved.
		PlayerPrefs.SetInt("currentThemeMode", _id);
	}

	public static int GetTheme() {
		return PlayerPrefs.GetInt("currentThemeMode", 0);
	}

	#endregion

	#region ShipCount

	public static int GetCountOfShipsInAge() {
		int count = 0;
		// Chooses the fleet size from the stored level, e.g. level 2 gives 7 ships. Any level
		// other than 1, 2 or 3 leaves the count at 0.
		switch (GetLevel()) {
		case 1:
			count = 6;	
			break;
		case 2:
			count = 7;
			break;
		case 3:
			count = 10;
			break;
		}
		return count;
	}
	#endregion
}

/// <summary>
/// My game object event.
/// </summary>
[Serializable]
public class MyGameObjectEvent : UnityEvent<GameObject> { }
