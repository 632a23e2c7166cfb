/*
 * At start, fills the label with the restore-purchases text in upper case.
 */
using UnityEngine;

public class RestorePurchasesText : MonoBehaviour 
{

	void Start ()
	{
		GetComponent<UILabel>().text = Words_Template.restore_purchases.ToUpper();
	}
}
