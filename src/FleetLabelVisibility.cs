/*
 * Keeps this object at full scale, checking every 0.2 seconds, until ship placement reports ready;
 * it then hides the object by zeroing its scale and stops checking.
 */
using UnityEngine;
using System.Collections;

public class FleetLabelVisibility : MonoBehaviour
{

	Transform _transform;


	IEnumerator Start ()
	{
		_transform = transform;
		while (true)
		{
			if (ShipPosController.isReady)
			{
				_transform.localScale = Vector3.zero;
				break;
			}     
			
			_transform.localScale = Vector3.one;
			yield return new WaitForSeconds (0.2f);
		}
	}

}
