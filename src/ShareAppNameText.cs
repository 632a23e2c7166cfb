using UnityEngine;

public class ShareAppNameText : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		// Shows the product name from the Unity player settings.
		GetComponent<UILabel> ().text = Application.productName;
	}
}
