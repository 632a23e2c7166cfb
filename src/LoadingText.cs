using UnityEngine;

/// <summary>
/// Sets the label to the localized loading text at start.
/// </summary>
public class LoadingText : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		GetComponent<UILabel>().text = Words.loading;
	}

	void Update ()
	{
	
	}
}
