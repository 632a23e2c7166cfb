/*
 * Shows the configured whole-number amount for the third in-app money tier at start.
 */
using UnityEngine;

public class TreasureOfGoldValueText : MonoBehaviour 
{
	void Start () 
	{
		GetComponent<UILabel> ().text = GCCconfigsHandler.GetParamConfigToInt("thirdInappValueMoney").ToString();
	}
}
