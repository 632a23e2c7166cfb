// A plain stand-in for NGUI's controls (UIButton, UIProgressBar, UISlider, UIInput).
using UnityEngine;

/// <summary>A button: the sprite shown in its normal state. Clicks reach scripts as OnClick messages.</summary>
public class UIButton : MonoBehaviour {
	[SerializeField] protected Sprite mNormalSprite2D;

	public Sprite normalSprite2D {
		get { return mNormalSprite2D; }
		set { mNormalSprite2D = value; }
	}
}

/// <summary>A bar filled to a value between 0 and 1.</summary>
public class UIProgressBar : MonoBehaviour {
	[SerializeField] protected float mValue = 1f;

	public float value {
		get { return mValue; }
		set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}

/// <summary>A progress bar the player drags.</summary>
public class UISlider : UIProgressBar {
}

/// <summary>A text field: its text and whether it has the keyboard focus (UICamera.selectedObject).</summary>
public class UIInput : MonoBehaviour {
	[SerializeField] protected string mValue = "";

	public string value {
		get { return mValue; }
		set { mValue = value ?? ""; }
	}

	/// <summary>The same text as value.</summary>
	public string text {
		get { return value; }
		set { this.value = value; }
	}

	public bool isSelected {
		get { return UICamera.selectedObject != null && UICamera.selectedObject == gameObject; }
		set {
			if (value)
				UICamera.selectedObject = gameObject;
			else if (isSelected)
				UICamera.selectedObject = null;
		}
	}
}
