/*
 * Switches a blocker object on or off, starting unblocked from Start.
 */
using UnityEngine;

public class PanelBlockerController : MonoBehaviour {

	public GameObject blocker;
	
	void Start () {
		Unblock ();
	}

	public void Block () { blocker.SetActive (true); }

	public void Unblock () { blocker.SetActive (false); }
}
