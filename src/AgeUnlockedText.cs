/*
 * Sets the attached UILabel to the age-unlocked word on Start.
 */
using UnityEngine;

public class AgeUnlockedText : MonoBehaviour {

	void Start () {
		GetComponent<UILabel> ().text = Words.age_unlocked;
	}
}
