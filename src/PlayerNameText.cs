/*
 * Shows the stored player name in the attached label, or the localized generic player word when no
 * name is stored. It sets the label at start and again on each update-view event while enabled.
 * IsNullOrEmpty treats a missing name and a blank name the same way.
 */
using UnityEngine;

public class PlayerNameText : MonoBehaviour {

	// Use this for initialization
	void Start () {

        UpdateView();
	}

    void OnEnable()
    {
        GameEventManager.updateView += UpdateView;
    }

    void OnDisable()
    {
        GameEventManager.updateView -= UpdateView;
    }

    void UpdateView()
    {
        string strShownPlayerName = string.Empty;

        if (string.IsNullOrEmpty(AppInfo.GetPlayerName())) 
        {
            strShownPlayerName = Words.player;
        }
        else
        {
            strShownPlayerName = AppInfo.GetPlayerName();
        }

        GetComponent<UILabel>().text = strShownPlayerName;
    }
}
