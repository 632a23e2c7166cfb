/*
 * Fills the leaderboard column header labels from Words once at Start, joining the win and loss
 * headers with a slash.
 */
using UnityEngine;

public class HeaderText : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel numberLabel;
    public UILabel winLoseLabel;
    public UILabel winPercentLabel;
    public UILabel levelLabel;

    private void Start()
    {
        numberLabel.text = Words.numberHeader;
        nameLabel.text = Words.nameHeader;
        winLoseLabel.text = Words.winHeader + "/" + Words.lossHeader;
        winPercentLabel.text = Words.winsHeader;
        levelLabel.text = Words.levelHeader;
    }
}
