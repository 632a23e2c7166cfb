using UnityEngine;

public class ShareEpochUnlockText : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		// Set once on start.
		GetComponent<UILabel> ().text = Words.i_have_unlocked;
	}
}
