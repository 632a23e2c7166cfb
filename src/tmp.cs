using UnityEngine;

public class tmp : MonoBehaviour {
    private string scores = string.Empty;

	// Use this for initialization
	void Start () 
    {
        foreach (PhotonPlayer pl in PhotonNetwork.playerList)
        {
            scores += pl.NickName + " Kills:" +
                pl.CustomProperties["kills"] + " Deaths" +
                pl.CustomProperties["deaths"] + "\n";
        }
        // Runs once at Start, so it shows only the players and scores present at that moment.
        print(scores);

        // countOfPlayers is the server-wide count, not just this room's player list.
        print("countOfPlayers: " + PhotonNetwork.countOfPlayers);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
