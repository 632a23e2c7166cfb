/*
 * Shows the configured whole-number amount for the second in-app money tier at start.
 */
using UnityEngine;

public class ChestOfGoldValueText : MonoBehaviour 
{
	void Start () 
	{
		GetComponent<UILabel> ().text = GCCconfigsHandler.GetParamConfigToInt("secondInappValueMoney").ToString();
	}
}
