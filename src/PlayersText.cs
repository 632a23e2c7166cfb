using UnityEngine;

public class PlayersText : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
    {
        // Set once on start and never refreshed.
        GetComponent<UILabel>().text = Words.players;
	}
}
