using UnityEngine;

public class ShareAchieveUnlockText : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		// Set once on start.
		GetComponent<UILabel> ().text = Words.i_have_completed;
	}
}
