/*
 * Sets its label once, at start, to Words.christmasTitle in upper case.
 */
using UnityEngine;

public class SpecialOfferLabel : MonoBehaviour
{
	private void Start()
	{
		GetComponent<UILabel>().text = Words.christmasTitle.ToUpper();
	}
}
