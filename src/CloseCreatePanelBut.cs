/*
 * On click, raises GameEventManager's close-create-button event.
 */
using UnityEngine;

public class CloseCreatePanelBut : MonoBehaviour
{
	private void OnClick()
	{
		GameEventManager.SendCloseCreateBut();
	}
}
