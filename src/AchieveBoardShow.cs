/*
 * Fills a set of achievement cards with an icon, a title and a description, tints each card by
 * whether it is unlocked, and fades the board in or out. When the ach event fires, LoadAchieves
 * (subscribed ahead of Show) refreshes every card from achieveList, and Show sets the target alpha
 * to 1. The close-button event sets the target back to 0. Update eases the panel alpha toward that
 * target every frame using unscaled time, so the fade does not depend on Time.timeScale.
 */
using UnityEngine;

public class AchieveBoardShow : MonoBehaviour 
{
	public UIPanel 		panel;
	public Color		unlockColor;
	public Color		lockColor;
	public AchieveClick[] achieveClickItems;
	public AchievementList achieveList;

	private Color	titleAchDefaultColor;
	private Color 	descrAchDefaultColor;
	private Color 	titleAchLockColor 	= Color.gray;
	private Color	descrAchLockColor 	= Color.gray;
	private float 	alpha				= 0f;

	private string[]	achieves = {string.Empty,
									"SeaWolf",
									"FleetAdmiral",
									"GeniusOfStrategy",
									"Sniper",
									"Survival",
									"SharpEye",
								 	"PetOfFortune",
								 	"ManOfCourage",
								 	"InvincibleWarrior",
								 	"ElitePlayer"};
	
	private int[]		achieveMax = {0,
									200,
									3,
									7,
									1,
									1,
									5,
									1,
									30,
									7,
									10};

	/// <summary>
	/// Rows are indexed by a card's achieveID, and columns 0 and 1 give its title and description;
	/// row 0 is empty. Start rebuilds the table so it takes the Words values as they stand at that
	/// point, not as they were at static initialization.
	/// </summary>
	public static string[,] achWords = {{string.Empty, string.Empty, string.Empty, string.Empty},
		{Words.sw, Words.sw1, Words.sw2, Words.sw3},
		{Words.fa, Words.fa1, Words.fa2, string.Empty},
		{Words.gos, Words.gos1, Words.gos2, string.Empty},
		{Words.sn, Words.sn1, string.Empty, string.Empty},
		{Words.su, Words.su1, string.Empty, string.Empty},
		{Words.se, Words.se1, Words.se2, Words.se3},
		{Words.pof, Words.pof1, string.Empty, string.Empty},
		{Words.moc, Words.moc1, Words.moc2, Words.moc3},
		{Words.iw, Words.iw1, Words.iw2, Words.iw3},
		{Words.ep, Words.ep1, Words.ep2, Words.ep3}};

	void Awake()
	{
		panel.alpha = alpha;
		// The first card's label colors are captured before anything recolors them and serve as
		// the unlocked colors for every card, so achieveClickItems needs at least one element and
		// all cards are assumed to share that look.
		titleAchDefaultColor = achieveClickItems[0].titleAchieveLabel.color;
		descrAchDefaultColor = achieveClickItems[0].descriptionAchieveLabel.color;
	}

	void Start()
	{
		achWords = new string[,] {{string.Empty, string.Empty, string.Empty, string.Empty},
			{Words.sw, Words.sw1, Words.sw2, Words.sw3},
			{Words.fa, Words.fa1, Words.fa2, string.Empty},
			{Words.gos, Words.gos1, Words.gos2, string.Empty},
			{Words.sn, Words.sn1, string.Empty, string.Empty},
			{Words.su, Words.su1, string.Empty, string.Empty},
			{Words.se, Words.se1, Words.se2, Words.se3},
			{Words.pof, Words.pof1, string.Empty, string.Empty},
			{Words.moc, Words.moc1, Words.moc2, Words.moc3},
			{Words.iw, Words.iw1, Words.iw2, Words.iw3},
			{Words.ep, Words.ep1, Words.ep2, Words.ep3}};
	}

	void Update()
	{
		// With a factor of 20 times the unscaled frame time, about a third of the remaining gap
		// closes per frame at 60 fps. A frame longer than 50 ms pushes the factor past 1, and Lerp
		// clamps that to a jump straight to the target.
		panel.alpha = Mathf.Lerp(panel.alpha, alpha, 20f * Time.unscaledDeltaTime);
	}

	void OnEnable()
    {
        GameEventManager.ach += LoadAchieves;
		GameEventManager.ach += Show;
		GameEventManager.achieveMenuCloseButClick += Hide;
    }

    void OnDisable()
    {
        GameEventManager.ach -= LoadAchieves;
		GameEventManager.ach -= Show;
		GameEventManager.achieveMenuCloseButClick -= Hide;
    }

	void Show()
	{
		alpha = 1f;
	}

	void Hide()
	{
		alpha = 0f;
	}

	void LoadAchieves()
	{
		foreach (AchieveClick c in achieveClickItems)
		{
			// achieveID picks both the AchieveItem and the achWords row, so it must be a valid row
			// index from 0 to 10 as well as an ID that achieveList knows.
			AchieveItem a = achieveList.GetAchieve(c.achieveID);
			c.iconTex.mainTexture = a.texIcon;
			c.titleAchieveLabel.text = achWords[c.achieveID, 0];
			c.descriptionAchieveLabel.text = achWords[c.achieveID, 1];

			// Locked cards get lockColor on the icon and gray labels. Unlocked cards get back the
			// colors captured in Awake, so reloading after an unlock restores their normal look.
			if (a.unlocked)
			{
				c.iconTex.color = unlockColor;
				c.titleAchieveLabel.color = titleAchDefaultColor;
				c.descriptionAchieveLabel.color = descrAchDefaultColor;
			}
			else
			{
				c.iconTex.color = lockColor;
				c.titleAchieveLabel.color = titleAchLockColor;
				c.descriptionAchieveLabel.color = descrAchLockColor;
			}
		}
	}
}
