using UnityEngine;

/// <summary>
/// Sets the label to the localized remove-ads text at start.
/// </summary>
public class AdsLocalizeText : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		GetComponent<UILabel>().text = Words.remove_ads;
	}
}
