/*
 * On click, passes this object's quarter value to every subscriber of the static qListener event,
 * if there are any.
 */
using UnityEngine;

public class QuarterClick : MonoBehaviour {

	public static event QListener qListener;

	public ShipsVisibilityMode quarter;

	void Start () {
	
	}

	void OnClick () {
		if (qListener != null )
			qListener (quarter);
	}

	public delegate void QListener (ShipsVisibilityMode quarter);
}
