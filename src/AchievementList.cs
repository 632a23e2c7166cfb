using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ten achievements, one shared list. An achievement is earned when its PlayerPrefs flag (set
/// by AppInfo or, for ElitePlayer, by AchievementShow) is 1 or more; whether its popup was shown
/// is kept through AppInfo.
/// </summary>
public class AchievementList : ScriptableObject {

	// The flag keys, by id.
	private string[] achieves = { string.Empty, "SeaWolf", "FleetAdmiral", "GeniusOfStrategy", "Sniper",
		"Survival", "SharpEye", "PetOfFortune", "ManOfCourage", "InvincibleWarrior", "ElitePlayer" };

	public List<AchieveItem> achievesList = new List<AchieveItem>() {
		new AchieveItem() { id = 1 }, new AchieveItem() { id = 2 }, new AchieveItem() { id = 3 },
		new AchieveItem() { id = 4 }, new AchieveItem() { id = 5 }, new AchieveItem() { id = 6 },
		new AchieveItem() { id = 7 }, new AchieveItem() { id = 8 }, new AchieveItem() { id = 9 },
		new AchieveItem() { id = 10 }
	};

	public void LoadStates() {
		foreach (AchieveItem a in achievesList) {
			a.unlocked = PlayerPrefs.GetInt(achieves[a.id], 0) > 0;
			a.showed = AppInfo.IsAchieveShowed(achieves[a.id]);
		}
	}

	public AchieveItem GetAchieve(int id) {
		return achievesList.Find(a => a.id == id);
	}

	/// <summary>
	/// The flag itself is set by whoever earned the achievement; this keeps the list in step.
	/// </summary>
	public void SetUnlocked(int id, bool unlocked) {
		GetAchieve(id).unlocked = unlocked;
	}

	public void SetShowed(int id, bool showed) {
		GetAchieve(id).showed = showed;
		AppInfo.SetAchieveShowed(achieves[id], showed);
	}
}
