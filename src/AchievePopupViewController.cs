using UnityEngine;

/// <summary>
/// The popup of a newly earned achievement: AchievementShow fills its icon, name and description.
/// </summary>
public class AchievePopupViewController : MonoBehaviour {

	public UITexture iconTex;
	public UILabel nameAchieveLabel;
	public UILabel descriptionAchieveLabel;
}
