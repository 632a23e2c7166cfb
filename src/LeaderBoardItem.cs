/*
 * Holds references to one leaderboard row's labels, avatar texture, alternating-row stripe and
 * player highlight; LeaderBoardController fills them in.
 */
using UnityEngine;

public class LeaderBoardItem : MonoBehaviour {

    public UILabel numberLabel;
    public UILabel namePlayerLabel;
    public UILabel winLoselabel;
    public UILabel winPercentLabel;
    public UILabel levelRatingLabel;
    public UITexture idIconTexture;
    public GameObject darkBlack;
    public GameObject playerBack;
}
