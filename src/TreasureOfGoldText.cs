/*
 * Fills the attached label with the localized treasure caption when the object starts.
 */
using UnityEngine;

public class TreasureOfGoldText : MonoBehaviour 
{

	void Start () 
	{
		GetComponent<UILabel> ().text = Words.treasure;
	}
}
