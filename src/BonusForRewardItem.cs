/*
 * Shows its count field as text in countText once, when it starts.
 */
using UnityEngine;

public class BonusForRewardItem : MonoBehaviour
{
	public int count;

	public Sprite image;

	public UILabel countText;

	private void Start()
	{
		countText.text = count.ToString();
	}
}
