/*
 * Base for counters that show a positive count in a UILabel next to the normal sprite. A count of
 * zero or below gives an empty label and the add sprite.
 */
using UnityEngine;

public abstract class BaseCountLabel : MonoBehaviour {

	public UISprite supSprite;
	public string normalSpriteName;
	public string addSpriteName;
	
	protected UILabel label;

	/// <summary>
	/// Awake caches the label, so SetView and SetLabelText need it to have run first.
	/// </summary>
	protected virtual void Awake () {
		label = GetComponent<UILabel>();
		supSprite.spriteName = normalSpriteName;
	}

	protected virtual void SetView (int count) {
		if (count > 0) {
			SetLabelText (count.ToString ());
			supSprite.spriteName = normalSpriteName;
		} else {
			SetLabelText (string.Empty);
			supSprite.spriteName = addSpriteName;
		}
	}

	protected virtual void SetLabelText (string text) 	{ label.text = text; }
}
