/*
 * On click, raises GameEventManager's close-harbour-button event.
 */
using UnityEngine;

public class CloseHarbourButClick : MonoBehaviour
{
	private void OnClick()
	{
		GameEventManager.SendCloseHarbourButClick();
	}
}
