/*
 * Unlocks epochs 2 and 3 in AppInfo as soon as this object wakes.
 */
using UnityEngine;

public class UnlockEpochs : MonoBehaviour {
	void Awake () {
        AppInfo.UnlockEpoch(2); //medieval
        AppInfo.UnlockEpoch(3); //modern
    }
}
