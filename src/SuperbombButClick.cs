/*
 * On click, broadcasts the superbomb button event.
 */
using UnityEngine;

	public class SuperbombButClick : MonoBehaviour {
		void OnClick()
		{
			GameEventManager.SendSuperbombButClick ();
		}	
	}
