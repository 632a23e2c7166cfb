using UnityEngine;

/// <summary>
/// Sets the label to the localized greeting at start.
/// </summary>
public class HeyCaptainText : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		GetComponent<UILabel> ().text = Words.heycaptain;
	}
}
