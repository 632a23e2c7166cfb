/*
 * Relays its PlayFinishMusic call as the shared finish-music event.
 */
using UnityEngine;

public class PlayWinLoseSound : MonoBehaviour 
{
	void PlayFinishMusic()
	{
		GameEventManager.SendPlayFinishMusic ();
	}		
}
