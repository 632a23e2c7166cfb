/*
 * At start, shows the victories caption, a space, and the sum of offline and online wins.
 */
using UnityEngine;

public class ShareTotalWinsText : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		GetComponent<UILabel> ().text = 
					Words.total_number_of_my_victories + " " +
					(AppInfo.GetWinsOffline() + AppInfo.GetWinsOnline()).ToString();
	}
}
