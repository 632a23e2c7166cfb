/*
 * Hides icons for ships AppInfo reports inactive and gives active ones the activate colour.
 * DeactivateShip dims one icon to the deactivate colour.
 */
using UnityEngine;

public class ShipIconsViewController : MonoBehaviour {

	public UIWidget[] shipIcons;
	public Color activateColor = Color.white;
	public Color deactivateColor = new Color (1, 1, 1, 0.2f);

	void Start () {
		SetShipsVisibility ();
	}

	void SetShipsVisibility () {
		// Index 0 is skipped, so ship ids start at 1 and icon 0 is left as it is.
		for (int i = 1; i < shipIcons.Length; i++) {
			if (!AppInfo.IsShipActiveInGame (i)) {
				shipIcons [i].gameObject.SetActive (false);
			} else {
				shipIcons [i].color = activateColor;
			}
		}
	}

	public void DeactivateShip (int shipId) {
		shipIcons[shipId].color = deactivateColor;
	}

}
