/*
 * Sets its label once, at start, to Words.offerAvaiableTill in upper case.
 */
using UnityEngine;

public class AvaiableLAbel : MonoBehaviour
{
	private void Start()
	{
		GetComponent<UILabel>().text = Words.offerAvaiableTill.ToUpper();
	}
}
