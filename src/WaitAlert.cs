/*
 * Shows or hides a wait overlay by scaling root to one or zero. It starts hidden and, while
 * enabled, follows the purchase show and close events and the close button's click.
 */
using UnityEngine;

public class WaitAlert : MonoBehaviour {

    public Transform root;

	void Start () {
        Close();
	}

    void OnEnable()
    {
        Purchaser.showWait += Show;
        Purchaser.closeWait += Close;
        WaitAlertClose.closeClick += Close;
    }

    void OnDisable()
    {
        Purchaser.showWait -= Show;
        Purchaser.closeWait -= Close;

        WaitAlertClose.closeClick -= Close;
    }

    void Show()
    {
        root.localScale = Vector3.one;
        Debug.Log("Show wait");
    }

    void Close()
    {
        root.localScale = Vector3.zero;
        Debug.Log("Close wait");
    }
}
