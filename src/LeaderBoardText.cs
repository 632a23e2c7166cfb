/*
 * When the object starts, sets its label to the leaderboard caption from Words.
 */
using UnityEngine;

public class LeaderBoardText : MonoBehaviour
{
	void Start ()
    {
        GetComponent<UILabel>().text = Words.leaderboard; 	
	}
	
}
