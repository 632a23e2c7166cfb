/*
 * Sets its label once, at start, to Words_Template.buy in upper case.
 */
using UnityEngine;

public class RemoveAdsCristmasLabel : MonoBehaviour
{
	private void Start()
	{
		GetComponent<UILabel>().text = Words_Template.buy.ToUpper();
	}
}
