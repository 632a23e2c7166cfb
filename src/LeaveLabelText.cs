/*
 * Writes the localized end-game caption into the attached label once, at start.
 */
using UnityEngine;

public class LeaveLabelText : MonoBehaviour
{
	UILabel label;

	void Start ()
	{
		label = GetComponent<UILabel> ();
		label.text = Words.mot_endgame;

	}
}
