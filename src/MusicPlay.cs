/*
 * Holds the static music player, set in Awake; it starts the AudioSource at 0.75 times the
 * musicVolume pref when the music pref reads 0.
 */
using UnityEngine;

public class MusicPlay : MonoBehaviour {

		public static MusicPlay instance;
		
		void Awake(){
				instance = this;
				
		GetComponent<AudioSource>().volume = (PlayerPrefs.GetFloat ("musicVolume") * 0.75f);
		if(PlayerPrefs.GetInt ("music") == 0){
			GetComponent<AudioSource>().Play();
				}
		}
		
		void Update () {
			
		}
		
		public void Play(){
			GetComponent<AudioSource>().Play();
		}
		public void Stop(){
			GetComponent<AudioSource>().Stop();
		}
}
