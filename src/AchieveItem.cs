using UnityEngine;

/// <summary>
/// One achievement of the AchievementList: its id (1-10), its icon, whether it is earned and
/// whether its popup has been shown.
/// </summary>
[System.Serializable]
public class AchieveItem {

	public int id;
	// The icons are art and not in the repository: blank placeholders.
	public Texture2D texIcon = new Texture2D(128, 128);
	public bool unlocked;
	public bool showed;
}
