/*
 * Shows and hides the leaderboard spinner by tweening its scale, in response to
 * LeaderBoardController's static showSpinner and hideSpinner events. The spinner starts at zero
 * scale. Each call cancels any running tween first, so a hide that comes right after a show ends
 * at zero.
 */
using UnityEngine;

public class LeaderBoardSpinnerViewController : MonoBehaviour
{
    public GameObject spinnerRoot;
    private void Start()
    {
        spinnerRoot.transform.localScale = Vector3.zero;
    }
    private void OnEnable()
    {
        LeaderBoardController.showSpinner += Show;
        LeaderBoardController.hideSpinner += Hide;
    }

    private void OnDisable()
    {
        LeaderBoardController.showSpinner -= Show;
        LeaderBoardController.hideSpinner -= Hide;
    }

    private void Show()
    {
        LeanTween.cancel(spinnerRoot);
        LeanTween.scale(spinnerRoot, Vector3.one, 0.5f).setEase(LeanTweenType.easeInOutSine);
    }

    private void Hide()
    {
        LeanTween.cancel(spinnerRoot);
        LeanTween.scale(spinnerRoot, Vector3.zero, 0.3f).setEase(LeanTweenType.easeInOutSine);
    }
}
