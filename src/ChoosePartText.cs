/*
 * Sets its label once, at start, to Words.choose_part_of_the_field.
 */
using UnityEngine;

public class ChoosePartText : MonoBehaviour
{
	private void Start()
	{
		GetComponent<UILabel>().text = Words.choose_part_of_the_field;
	}
}
