/*
 * Fills the not-enough-gold dialog texts and hides the grandparent panel at start; clicking this
 * object hides that panel again.
 */
using UnityEngine;

public class NotGoldHarbour : MonoBehaviour 
{

	public UILabel notMoneyLabel; 
	public UILabel infoLabel;
	public UILabel okLabel;

	private Transform parentPanel;

	// Use this for initialization
	void Start () 
	{
		notMoneyLabel.text = Words.not_enough_gold;
		infoLabel.text = Words.info_not_gold;
		okLabel.text = Words.shop;

		// Needs at least two parent levels above this object.
		parentPanel = transform.parent.parent;
		parentPanel.localScale = Vector3.zero;
	}

	void OnClick ()
	{
		parentPanel.localScale = Vector3.zero;
	}

}
