/*
 * Shows a floating plus-gold label for one enemy ship. Awake finds the ship by shipId in the enemy
 * ShipsController and makes the label transparent. Start moves the label to the ship's local
 * position after 0.1 s. When the shipGoldIndicator event names this ship, the label shows the
 * amount, moves to local z -400 over 2 s and fades.
 */
using UnityEngine;
using System.Collections;

public class ShipGoldIndicator : MonoBehaviour {

	public ShipsController enemyShipsController;
	public int shipId;
	
	UILabel label;
	Transform ship;
	Color defaultColor;
	void Awake () {
		label = GetComponent<UILabel> ();
		ship = enemyShipsController.ships[shipId].transform;
		defaultColor = label.color;
		label.color = new Color (defaultColor.r, defaultColor.g, defaultColor.b, 0);
	}
	
	IEnumerator Start () {
		yield return new WaitForSeconds (0.1f);
		label.transform.localPosition = ship.localPosition;
	}
	
	void OnEnable () {
		GameEventManager.shipGoldIndicator += ShowIndicator;
	}
	
	void OnDisable () {
		GameEventManager.shipGoldIndicator -= ShowIndicator;
	}
	
	void ShowIndicator (int id, int goldCount) {
		if (shipId == id) { 
			label.text = "+" + goldCount.ToString ();
			LeanTween.moveLocalZ (label.gameObject, -400, 2);
			StartCoroutine (ColorFade (label));
		}
	}
	
	IEnumerator ColorFade (UILabel l) {
		l.color = defaultColor;
		yield return new WaitForSeconds (1);
		// Full colour for 1 s, then 21 steps from alpha 1.0 down to 0, 0.05 s apart, about another
		// second.
		for (int i = 20; i > -1; i--) {
			l.color = new Color (defaultColor.r, defaultColor.g, defaultColor.b, i * 0.05f);
			yield return new WaitForSeconds(0.05f);
		}
	}
}
