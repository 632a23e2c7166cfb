/*
 * Base for views that show or hide a button by scaling its transform to one or zero, hiding it in
 * Awake when asked. Subclasses decide when Show and Hide are called.
 */
using UnityEngine;

public abstract class BaseButViewController : MonoBehaviour {

	public Transform button;
	public bool hideOnAwake;

	protected virtual void Awake () {
		if (hideOnAwake)
			Hide ();
	}

	protected virtual void Show () {
		button.localScale = Vector3.one;
	}

	protected virtual void Hide () {
		button.localScale = Vector3.zero;
	}
}
