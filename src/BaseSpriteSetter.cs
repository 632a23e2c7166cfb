/*
 * Base for components that swap the attached UISprite between an enabled and a disabled sprite
 * name. The sprite is cached in Awake, so the setters need Awake to have run.
 */
using UnityEngine;

public abstract class BaseSpriteSetter : MonoBehaviour {

	public string enabledSpriteName;
	public string disabledSpriteName;
	
	protected UISprite sprite;
	
	protected virtual void Awake () {
		sprite = GetComponent <UISprite> ();
	}
	
	protected virtual void SetEnabled () {
		sprite.spriteName = enabledSpriteName;
	}
	
	protected virtual void SetDisabled () {
		sprite.spriteName = disabledSpriteName;
	}

}
