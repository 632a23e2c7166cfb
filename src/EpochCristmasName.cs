/*
 * At start, labels itself Words.medieval (currentItem 0) or Words.modern (1) in upper case.
 */
using UnityEngine;

public class EpochCristmasName : MonoBehaviour
{
	public int currentItem;

	private void Start()
	{
		if (currentItem == 0)
		{
			GetComponent<UILabel>().text = Words.medieval.ToUpper();
		}
		if (currentItem == 1)
		{
			GetComponent<UILabel>().text = Words.modern.ToUpper();
		}
	}
}
