/*
 * Sets the label to the opponent name: the last bot name in single-player mode, or "unknown" when
 * none is stored, and otherwise the stored enemy name.
 */
using UnityEngine;

public class EnemyNameText : MonoBehaviour {
    
	// Use this for initialization
	void Start () 
	{
		string name = string.Empty;
        
		if (AppInfo.IsSinglePlayerMode ())
		{
			if (string.IsNullOrEmpty(BotData.lastName))
				name = "unknown";
			else
				name = BotData.lastName;
		}
		else
		{
			name = AppInfo.GetEnemyName();
		}
        this.GetComponent<UILabel>().text = name;
	}

}
