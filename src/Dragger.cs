using UnityEngine;

/// <summary>
/// The handle a ship is dragged by; NGUI sends it OnPress, OnDrag and OnClick. It sits beside its
/// DraggerChild under the ship's slot, in the same frame, because DraggerChild reads this local
/// position and writes the snapped one into its own.
/// </summary>
public class Dragger : MonoBehaviour
{
	public delegate void GameObjectDelegate(GameObject obj);

	/// <summary>
	/// Raised with the ship's slot, the DraggerChild's parent, which is what DraggerChild.Rotate
	/// compares with.
	/// </summary>
	public static event GameObjectDelegate clicker;

	public bool locked;

	void OnPress (bool pressed)
	{
		locked = pressed;
	}

	/// <summary>
	/// The delta is in screen pixels. Under NGUI's pixel-perfect root a pixel is one unit of the
	/// root's children, so the move here is the delta times the root's scale over the parent's.
	/// </summary>
	void OnDrag (Vector2 delta)
	{
		Vector3 root = transform.root.lossyScale;
		Vector3 parent = transform.parent.lossyScale;
		transform.localPosition += new Vector3 (delta.x * root.x / parent.x, delta.y * root.y / parent.y, 0f);
	}

	/// <summary>
	/// NGUI sends OnClick only for a press released without a drag.
	/// </summary>
	void OnClick ()
	{
		if (clicker != null)
			clicker (transform.parent.gameObject);
	}
}
