using UnityEngine;

/// <summary>
/// Sets the label to the localized arrange-ships prompt at start.
/// </summary>
public class ArrangeShipsText : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		GetComponent<UILabel> ().text = Words.arrange_ships;
	}
}
