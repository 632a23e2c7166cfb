/*
 * Adds 9999 gold through AppInfo each time this object wakes.
 */
using UnityEngine;

public class AddGold : MonoBehaviour {
	void Awake () {
		AppInfo.AddGold (9999);
	}
}
