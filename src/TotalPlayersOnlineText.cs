/*
 * Shows the online player count from PhotonNetwork, refreshed every half second, and hides itself
 * while the create bar is open. It shows itself again when that bar's close event fires.
 */
using UnityEngine;
using System.Collections;

public class TotalPlayersOnlineText : MonoBehaviour
{
		private UILabel label; 
		
		private void Start ()
		{
				label = GetComponent<UILabel> (); 
				StartCoroutine (IEUpdate ()); 	
		}
			
		private void OnEnable ()
		{
				GameEventManager.createBarClick += new GameEventManager.Alert (Hide);
				GameEventManager.sendCloseCreateBut += new GameEventManager.Alert (Show);
		}

		private void OnDisable ()
		{
				GameEventManager.createBarClick -= new GameEventManager.Alert (Hide);
				GameEventManager.sendCloseCreateBut -= new GameEventManager.Alert (Show);
		}

		private void Hide ()
		{ 
				// Scaling to zero hides the label but keeps the object active, so the update
				// coroutine and the event subscriptions stay live.
				gameObject.transform.localScale = Vector2.zero;
		}

		private void Show ()
		{ 
				gameObject.transform.localScale = Vector2.one;	
		}

		private IEnumerator IEUpdate ()
		{
				// Runs for the object's lifetime. The label is left blank while disconnected.
				while (true) {
						if (PhotonNetwork.connected) {
								label.text = Words.players + "\n" + Words.online + ": " + PhotonNetwork.countOfPlayers.ToString ();		
						} else {
								label.text = string.Empty;
						}	
						yield return new WaitForSeconds (0.5f);
				} 
		}
}
