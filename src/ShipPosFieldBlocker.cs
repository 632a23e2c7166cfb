/*
 * Keeps this object at zero scale from start and raises it to full scale when the play button is
 * clicked.
 */
using UnityEngine;

public class ShipPosFieldBlocker : MonoBehaviour
{

	Transform _transform;

	// Use this for initialization
	void Start ()
	{
		_transform = transform;
		Deactivate ();
	}

	void OnEnable()
	{
		GameEventManager.playButClick += Activate;
	}

	void OnDisable()
	{
		GameEventManager.playButClick -= Activate;
	}

	void Activate ()
	{
		_transform.localScale = Vector3.one;
	}

	void Deactivate ()
	{
		_transform.localScale = Vector3.zero;
	}

}
