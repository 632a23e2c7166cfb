/*
 * Switches between online and offline play in response to global GameEventManager events. Start
 * hides the connecting UI and assumes online mode. Handlers subscribed in OnEnable and removed in
 * OnDisable then set the game mode, disconnect from Photon, or pass control to the profile panel
 * or to further events. Whether a game has started decides between showing the profile panel and
 * connecting or dropping to offline.
 */
using UnityEngine;

public class NetLoadController : MonoBehaviour {

	public GameObject connectingRoot;
	public EditProfileViewController createProfilePanel;
	private bool isIpv6;
	
	void Start () {
		connectingRoot.transform.localScale = Vector3.zero;
		AppInfo.SetGameMode(GameMode.Online);
	}

    private void OnEnable()
    {
        GameEventManager.backButClick += Exit; 
		GameEventManager.playOfflineClick += PlayOffline;
		GameEventManager.showConnectingPanel += Show;
		// Closing the connect panel takes the same path as choosing to play offline.
		GameEventManager.connectCloseButClick += PlayOffline;
		GameEventManager.connect += PlayOnline;
		GameEventManager.connectionFailed += ConnectionFailed;
    }
    
	private void OnDisable()
    {
        GameEventManager.backButClick -= Exit; 
		GameEventManager.playOfflineClick -= PlayOffline;
		GameEventManager.showConnectingPanel -= Show;
		GameEventManager.connectCloseButClick -= PlayOffline;
		GameEventManager.connect -= PlayOnline;
		GameEventManager.connectionFailed -= ConnectionFailed;
    }
	
	private void ConnectionFailed() {
		// Before any game has started, a failed connection shows the profile panel instead of
		// falling back to offline.
		if (!AppInfo.IsGameStarted()) {
			createProfilePanel.ShowPanel();
		} else {
			GameEventManager.SendPlayOffline();
		}
	}
	
    private void Show() {
		if (!AppInfo.IsGameStarted()) {
			createProfilePanel.ShowPanel();
		} else {
			// An existing Photon connection skips a new attempt and reports success at once.
			if (PhotonNetwork.connected) {
				GameEventManager.SendConnectionSuccess();
			} else {
				GameEventManager.SendConnect();
			}
		}
    }
    
    private void PlayOffline()
    {
		AppInfo.SetGameMode(GameMode.Single);
		PhotonNetwork.Disconnect();
    }
	
	private void PlayOnline() {
		AppInfo.SetGameMode(GameMode.Online);
	}
    
    private void Exit()
    {
    }
}
