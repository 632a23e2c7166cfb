/*
 * Shows each coinsReward amount as "+N" (50 gives "+50"), but only while enabled; the label is
 * cached in Awake, before any event arrives.
 */
using UnityEngine;

public class CoinAmountText : MonoBehaviour
{
	private UILabel label;

	private void Awake()
	{
		label = GetComponent<UILabel>();
	}

	private void OnEnable()
	{
		GameEventManager.coinsReward += new GameEventManager.IntDelegate(SetLabel);
	}

	private void OnDisable()
	{
		GameEventManager.coinsReward -= new GameEventManager.IntDelegate(SetLabel);
	}

	private void SetLabel(int count)
	{
		label.text = "+" + count;
	}
}
