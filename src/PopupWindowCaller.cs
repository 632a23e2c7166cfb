/*
 * Asks for the no-ads window once, after a random delay of 1 to 3 seconds from start.
 */
using UnityEngine;
using System.Collections;

public class PopupWindowCaller : MonoBehaviour
{

	IEnumerator Start ()
	{
		float delay = Random.Range (1f, 3f);

		yield return new WaitForSeconds (delay);

		GameEventManager.SendShowNoadsWindow ();

	}

}
