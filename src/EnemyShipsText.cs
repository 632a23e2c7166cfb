/*
 * In single-player mode, generates a random bot name, stores it in BotData.lastName for
 * EnemyNameText, and shows it upper-cased. Otherwise it shows the enemy name.
 */
using UnityEngine;

public class EnemyShipsText : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		if(AppInfo.IsSinglePlayerMode())
		{
			string t = NameGenerator.GetRandomName();
			BotData.lastName = t;
			this.GetComponent<UILabel>().text = t.ToUpper();
		}
		else
		{
            this.GetComponent<UILabel>().text = AppInfo.GetEnemyName();
		}
	}
}
