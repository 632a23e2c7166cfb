using UnityEngine;

public class ProVersionObjDisabler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Only works if PROversionActivator.Awake has already run, for example in an earlier
		// scene.
		if(PROversionActivator.pro == true)
        gameObject.SetActive(false);
	}
}
