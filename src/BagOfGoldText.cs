/*
 * Fills the attached label with the localized bag-of-gold caption when the object starts.
 */
using UnityEngine;

public class BagOfGoldText : MonoBehaviour 
{

	void Start () 
	{
		GetComponent<UILabel> ().text = Words.bag_of_gold;
	}
}
