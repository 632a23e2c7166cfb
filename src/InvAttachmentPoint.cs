using UnityEngine;

/// <summary>
/// This script should be attached to an empty child object that the item will be attached to.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Give the attachment point a prefab, such as a gun barrel.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// The same prefab keeps the current instance; null removes it and returns null.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;
			if (mChild != null) Destroy(mChild);
			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation);

				Transform c = mChild.transform;
				// Parent first, then reset the local transform so the model sits exactly on the
				// point at unit local scale.
				c.parent = t;
				c.localPosition = Vector3.zero;
				c.localRotation = Quaternion.identity;
				c.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
