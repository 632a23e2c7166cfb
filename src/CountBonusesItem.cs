/*
 * At start, shows one AppInfo count chosen by currentItem: 0 bombs, 1 homings, 2 intelligences.
 * Later changes are not reflected.
 */
using UnityEngine;

public class CountBonusesItem : MonoBehaviour
{
	public int currentItem;

	private void Start()
	{
		if (currentItem == 0)
		{
			GetComponent<UILabel>().text = AppInfo.countBombBonuses.ToString();
		}
		if (currentItem == 1)
		{
			GetComponent<UILabel>().text = AppInfo.countHomingBonuses.ToString();
		}
		if (currentItem == 2)
		{
			GetComponent<UILabel>().text = AppInfo.countIntelligenceBonuses.ToString();
		}
	}
}
