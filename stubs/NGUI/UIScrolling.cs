// A plain stand-in for NGUI's scrolling pieces (UIScrollView, UIDragScrollView, UICenterOnChild, UITable).
using UnityEngine;

/// <summary>A scroll view: the centring helper it uses. Nothing moves.</summary>
public class UIScrollView : MonoBehaviour {
	public UICenterOnChild centerOnChild;
}

/// <summary>Marks an object whose drags scroll a view; only switched on and off.</summary>
public class UIDragScrollView : MonoBehaviour {
}

/// <summary>Centres a scroll view on a child: records which one and tells the listeners.</summary>
public class UICenterOnChild : MonoBehaviour {
	public delegate void OnCenterCallback(GameObject centeredObject);

	/// <summary>Raised by CenterOn with the centred object.</summary>
	public OnCenterCallback onCenter;

	GameObject mCentered;

	/// <summary>The object last centred on, or null.</summary>
	public GameObject centeredObject {
		get { return mCentered; }
	}

	public void CenterOn(Transform target) {
		if (target == null)
			return;
		mCentered = target.gameObject;
		if (onCenter != null)
			onCenter(mCentered);
	}
}

/// <summary>A table that lays out its children; only referenced.</summary>
public class UITable : MonoBehaviour {
}
