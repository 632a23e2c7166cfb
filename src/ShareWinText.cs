using UnityEngine;

public class ShareWinText : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		// Set once on start.
		GetComponent<UILabel> ().text = Words.the_battle_is_won;
	}
}
