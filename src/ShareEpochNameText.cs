/*
 * While enabled, sets the label to the epoch name for the id that the showAgeSelectPopup event
 * carries.
 */
using UnityEngine;

public class ShareEpochNameText : MonoBehaviour 
{
	private UILabel label;

	void Start()
	{
		label = GetComponent<UILabel> ();
	}

	void OnEnable()
	{
		GameEventManager.showAgeSelectPopup += SetLabel;
	}

	void OnDisable()
	{
		GameEventManager.showAgeSelectPopup -= SetLabel;
	}

	void SetLabel(int epochId)
	{
		string text = string.Empty;

		// Only ids 2 and 3 have names. Any other id leaves the text empty and clears the label.
		switch (epochId) 
		{
		case 2:
			text = Words.medieval;
			break;
		case 3:
			text = Words.modern;
			break;
		}

		label.text = text;
	}
}
