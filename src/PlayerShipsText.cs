/*
 * At start, shows the stored player name in the label, or the generic player word when the name is
 * empty.
 */
using UnityEngine;

public class PlayerShipsText : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		string strShownPlayerName = string.Empty;
		
		if (AppInfo.GetPlayerName () == string.Empty) 
		{
            strShownPlayerName = Words.player;
		}
		else
		{
			strShownPlayerName = AppInfo.GetPlayerName();
		}
		
		GetComponent<UILabel>().text = strShownPlayerName;
	}
}
