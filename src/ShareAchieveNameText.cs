/*
 * Shows an achievement name in the label, chosen by the id that the showAchieveById event carries.
 */
using UnityEngine;

public class ShareAchieveNameText : MonoBehaviour 
{

	private UILabel label;

	/// <summary>
	/// Ids are array indexes from 0 to 10. Index 0 gives an empty label, so real ids 1 to 10 map
	/// straight to names.
	/// </summary>
	private string[] achieves = 
	{ 
		string.Empty, "SeaWolf", "FleetAdmiral", "GeniusOfStrategy", "Sniper", "Survival",
		"SharpEye", "PetOfFortune", "ManOfCourage", "InvincibleWarrior", "ElitePlayer" 
	};


	void Awake()
	{
		label = GetComponent<UILabel> ();
	}

	void OnEnable()
	{
		GameEventManager.showAchieveById += SetLabel;
	}

	void OnDisable()
	{
		GameEventManager.showAchieveById -= SetLabel;
	}

	void SetLabel(int id)
	{
		label.text = achieves[id];
	}	
}
