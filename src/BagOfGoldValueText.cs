/*
 * Shows the configured whole-number amount for the first in-app money tier on the attached label
 * at start.
 */
using UnityEngine;

public class BagOfGoldValueText : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		GetComponent<UILabel> ().text = GCCconfigsHandler.GetParamConfigToInt("firstInappValueMoney").ToString();
	}
}
