/*
 * Shows leaderboard connection status in a label that stays hidden at zero scale until a
 * connection starts. It listens to LeaderBoardController's static events only while enabled. It
 * writes the connecting, failure or success text from Words, then clears and hides the label when
 * connecting ends.
 */
using UnityEngine;

public class LeaderBoardConnectionText : MonoBehaviour
{
    UILabel label;
    Transform _transform;

    void Awake()
    {
        label = GetComponent<UILabel>();
        _transform = transform;
        _transform.localScale = Vector3.zero;
    }

    void OnEnable()
    {
        LeaderBoardController.connecting += Connecting;
        LeaderBoardController.endConnecting += EndConnection;
        LeaderBoardController.connectedFailed += ConnectionFailed;
        LeaderBoardController.connectedSuccess += ConnectionSuccess;
    }

    /// <summary>
    /// Unsubscribing here stops the static events from calling a disabled or destroyed component.
    /// </summary>
    void OnDisable()
    {
        LeaderBoardController.endConnecting -= EndConnection;
        LeaderBoardController.connecting -= Connecting;
        LeaderBoardController.connectedFailed -= ConnectionFailed;
        LeaderBoardController.connectedSuccess -= ConnectionSuccess;
    }

    void Connecting()
    {
        label.text = Words.connecting;
        label.transform.localScale = Vector3.one;
    }

    void ConnectionFailed()
    {
        label.text = Words.connect_fail;
    }

    void ConnectionSuccess()
    {
        label.text = Words.connect_suc;
    }

    void EndConnection()
    {
        label.text = string.Empty;
        _transform.localScale = Vector3.zero;
    }
}
