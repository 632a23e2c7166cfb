// A plain stand-in for NGUI's UIPanel.
using UnityEngine;

/// <summary>A panel's alpha, kept between 0 and 1; nothing is drawn.</summary>
public class UIPanel : UIRect {
	[SerializeField] protected float mAlpha = 1f;

	public override float alpha {
		get { return mAlpha; }
		set { mAlpha = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}
