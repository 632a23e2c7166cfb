using UnityEngine;

public class ShareText : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		// Set once on start.
		GetComponent<UILabel>().text = Words.share;
	}
}
