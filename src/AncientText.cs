/*
 * Sets the attached UILabel to the ancient word on Start.
 */
using UnityEngine;

public class AncientText : MonoBehaviour {

	void Start () {
		GetComponent<UILabel> ().text = Words.ancient;
	}
}
