/*
 * Shows or hides an age-unlock popup by setting its panel alpha in response to GameEventManager
 * events. On show, it fills every icon texture with the picture for the given epoch. It starts
 * hidden from Awake and listens only while enabled.
 */
using UnityEngine;

public class AgeSelectPopupViewController : MonoBehaviour {
	
	public UIPanel popupPanel;
	public UITexture[] iconTex;
	public Texture medievalImage;
	public Texture modernImage;

	void Awake () {
		ClosePanel ();
	}

	void OnEnable () {
		GameEventManager.showAgeSelectPopup += ShowPanel;
		GameEventManager.closeAgeSelectPopup += ClosePanel;
	}

	void OnDisable () {
		GameEventManager.showAgeSelectPopup -= ShowPanel;
		GameEventManager.closeAgeSelectPopup -= ClosePanel;
	}

	void ShowPanel (int epochId) {
		popupPanel.alpha = 1;
		SetImage (epochId);		
	}
	
	void ClosePanel () {
		popupPanel.alpha = 0;
	}

	/// <summary>
	/// Only epochs 2 and 3 have an image and a share link id (11 and 12). Any other id leaves the
	/// icons with a null texture and sends no share id.
	/// </summary>
	void SetImage (int epochId) {
		Texture epochTexture = null;
		switch (epochId) {			
			case 2:
				epochTexture = medievalImage;
				GameEventManager.SendShareLinkId(11);
			break;
			case 3:
				epochTexture = modernImage;
				GameEventManager.SendShareLinkId(12);
			break;
		}
		
		for (int i = 0; i < iconTex.Length; i++) {
			iconTex [i].mainTexture = epochTexture;
		}
		
	}
}
