/*
 * At start, labels itself by currentItem in upper case: 0 Words.super_bomb, 1 Words.homing, 2
 * Words.scout; other values leave the text unchanged.
 */
using UnityEngine;

public class ChristmasNameItem : MonoBehaviour
{
	public int currentItem;

	private void Start()
	{
		if (currentItem == 0)
		{
			GetComponent<UILabel>().text = Words.super_bomb.ToUpper();
		}
		if (currentItem == 1)
		{
			GetComponent<UILabel>().text = Words.homing.ToUpper();
		}
		if (currentItem == 2)
		{
			GetComponent<UILabel>().text = Words.scout.ToUpper();
		}
	}
}
