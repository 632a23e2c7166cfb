/*
 * Fills the attached label with the localized chest-of-gold caption when the object starts.
 */
using UnityEngine;

public class ChestOfGoldText : MonoBehaviour 
{

	void Start () 
	{
		GetComponent<UILabel> ().text = Words.chest_of_gold;
	}
}
