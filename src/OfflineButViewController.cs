/*
 * Shows this button when the connection-failed event fires.
 */
using UnityEngine;

public class OfflineButViewController : BaseButViewController
{
	private void OnEnable()
	{
	    GameEventManager.connectionFailed += Show;
	}

	private void OnDisable()
	{
	    GameEventManager.connectionFailed -= Show;
	}
}
