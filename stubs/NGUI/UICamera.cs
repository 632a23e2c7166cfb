// A plain stand-in for NGUI's UICamera.
using UnityEngine;

/// <summary>NGUI's event camera: only the object holding the keyboard focus.</summary>
public class UICamera : MonoBehaviour {
	static GameObject mSelected;

	public static GameObject selectedObject {
		get { return mSelected; }
		set { mSelected = value; }
	}
}
