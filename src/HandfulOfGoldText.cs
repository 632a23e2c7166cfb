/*
 * Fills the attached label with the localized handful-of-gold caption when the object starts.
 */
using UnityEngine;

public class HandfulOfGoldText : MonoBehaviour 
{

	void Start () 
	{
		GetComponent<UILabel> ().text = Words.handful_of_gold;
	}
}
