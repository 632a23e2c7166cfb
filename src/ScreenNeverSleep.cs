/*
 * Keeps the device screen from sleeping from Awake on.
 */
using UnityEngine;

public class ScreenNeverSleep : MonoBehaviour {
	void Awake () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
