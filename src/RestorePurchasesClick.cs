/*
 * Raises the static restoreClick event on click if anyone listens. Start shrinks the object to
 * zero scale, hiding it.
 */
using UnityEngine;

public class RestorePurchasesClick : MonoBehaviour {
	public delegate void RestoreClick();
	public static event RestoreClick restoreClick; 

    void Start()
    {
        this.transform.localScale = Vector3.zero;
    }
	
	void OnClick () { 
		if (restoreClick!=null)
            restoreClick();
	}
}
