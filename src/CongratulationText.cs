/*
 * Sets its label once, at start, to Words.congratulations.
 */
using UnityEngine;

public class CongratulationText : MonoBehaviour
{
	private void Start()
	{
		GetComponent<UILabel>().text = Words.congratulations;
	}
}
