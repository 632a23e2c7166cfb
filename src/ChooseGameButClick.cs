/*
 * On click, raises GameEventManager's choose-bar click event.
 */
using UnityEngine;

public class ChooseGameButClick : MonoBehaviour
{
	private void OnClick()
	{
		GameEventManager.SendChooseBarClick();
	}
}
