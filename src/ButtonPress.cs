/*
 * Gives press feedback by shrinking this object, or its parent when scaleParent is set, to 95%
 * while it is held, then restoring unit scale on release whatever the scale was before. Pressing
 * first cancels any LeanTween tweens on this object.
 */
using UnityEngine;

public class ButtonPress : MonoBehaviour 
{
	public bool scaleParent;
	
	private bool pressed;
	private GameObject _gameObject;
	private Transform _transform;

	void Start () 
	{
		_gameObject = gameObject;
		pressed = false;
		if(scaleParent)
		{
			_transform = transform.parent.transform;
		}
		else
		{
			_transform = transform;
		}
	}

	void OnPress(bool isPressed)
	{
		pressed = isPressed;
		
		if (isPressed)
		{
			LeanTween.cancel(_gameObject);
			_transform.localScale = 0.95f * Vector3.one;
		}
		else
		{
			_transform.localScale = Vector3.one;
		}
	}
}
