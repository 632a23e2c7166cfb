/*
 * Central one-shot sound player: other code calls it through the static instance, and each Play
 * method, when the static sound flag is on, sets the shared AudioSource volume to a per-clip base
 * times loudQ times the soundVolume pref, then plays one clip with PlayOneShot. Several methods
 * pick a variant at random, and two stop the source first.
 */
using UnityEngine;

public class SoundPlay : MonoBehaviour {

	/// <summary>
	/// Global loudness factor multiplied into every clip volume; being static, it is shared by all
	/// SoundPlay objects.
	/// </summary>
	public static float loudQ = 1;
	
		public static SoundPlay instance;
		
		/// <summary>
		/// Static gate checked by each Play method; Start overwrites it from the sound pref.
		/// </summary>
		public static bool sound = true;
		
		public AudioClip charging;
		public AudioClip charging2;
		public AudioClip charging3;
		public AudioClip flyby;
		public AudioClip explosion;

		public AudioClip explosion2;
			
		public AudioClip explosion3;
		public AudioClip explosion4;
		public AudioClip splash;
		public AudioClip splash2;
		public AudioClip splash3;
		public AudioClip horn;
		
		public AudioClip krakenVoice;
		public AudioClip krakenVoice2;
		
		public AudioClip bell;
		
		public AudioClip sinkShipLong;
		public AudioClip sinkShipShort;
		public AudioClip shipBubbles;
		public AudioClip menuIntro;
		public AudioClip menuClick;
	
		public AudioClip bonusUp;
		
		public AudioClip winAncient;
		public AudioClip loseAncient;
		
		public AudioClip winMedieval;
		public AudioClip loseMedieval;
		
		public AudioClip winModern;
		public AudioClip loseModern;
		
	public AudioClip emergency;
	public AudioClip guidance;
		

		void Start () {
				// Set in Start rather than Awake, so instance stays null until this Start has run.
				instance = this;
				
				// A sound pref of 0, which is also what PlayerPrefs returns for a missing key,
				// turns sound on; any other value turns it off.
				if(PlayerPrefs.GetInt ("sound") == 0){
						sound = true;
				}else{
						sound = false;
				}
				
		}
		
		
		
		public void PlayBell(){
				if(sound){
						// Bell plays at 0.6 of the base level: with loudQ 1 and soundVolume 0.8
						// the volume is 0.48. Because every method writes the same source volume,
						// the latest call also sets the level of one-shots still playing.
						GetComponent<AudioSource>().volume = 0.6f * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						GetComponent<AudioSource>().PlayOneShot(bell);
				}
		}
		
		public void PlayHorn(){
				if(sound){
						GetComponent<AudioSource>().volume = 1 * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						GetComponent<AudioSource>().PlayOneShot(horn);
				}
		}

		
		public void PlayCharging(){
				if(sound){
						GetComponent<AudioSource>().volume = 1 * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						// Stop cuts every clip still playing on this source before a charging clip
						// starts.
						GetComponent<AudioSource>().Stop();
						// Random.Range with ints excludes the upper bound, so this draws 1, 2 or
						// 3, one case per clip.
						switch(Random.Range(1, 4)){
								case 1:
										GetComponent<AudioSource>().PlayOneShot(charging);
										break;
								case 2:
										GetComponent<AudioSource>().PlayOneShot(charging2);
										break;
								case 3:
										GetComponent<AudioSource>().PlayOneShot(charging3);
										break;
						}
				}
		}
		
		public void PlayFlyby(){
				if(sound){
						// Flyby plays at half level, e.g. 0.4 with loudQ 1 and soundVolume 0.8.
						GetComponent<AudioSource>().volume = 0.5f * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						GetComponent<AudioSource>().PlayOneShot(flyby);
				}
		}
	
		public void PlayExplosion(){
				if(sound){
						GetComponent<AudioSource>().volume = 1 * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						// Draws 1 to 4, choosing evenly among the four explosion clips;
						// FXController calls this once per step of an explosion run.
						switch(Random.Range(1, 5)){
								case 1:
										GetComponent<AudioSource>().PlayOneShot(explosion);
										break;
								case 2:
										GetComponent<AudioSource>().PlayOneShot(explosion2);
										break;
								case 3:
										GetComponent<AudioSource>().PlayOneShot(explosion3);
										break;
								case 4:
										GetComponent<AudioSource>().PlayOneShot(explosion4);
										break;
						}
				}
		}
		
		public void PlaySplash(){
				if(sound){
						GetComponent<AudioSource>().volume = 1 * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						// Like charging, a splash stops whatever is playing on the source first.
						GetComponent<AudioSource>().Stop();
						switch(Random.Range(1, 4)){
								case 1:
										GetComponent<AudioSource>().PlayOneShot(splash);
										break;
								case 2:
										GetComponent<AudioSource>().PlayOneShot(splash2);
										break;
								case 3:
										GetComponent<AudioSource>().PlayOneShot(splash3);
										break;
						}
				}
		}
		
		public void PlayKrakenVoice(){
				if(sound){
						GetComponent<AudioSource>().volume = 1 * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						// Draws 1 or 2 for the two voice clips.
						switch(Random.Range(1, 3)){
								case 1:
										GetComponent<AudioSource>().PlayOneShot(krakenVoice);
										break;
								case 2:
										GetComponent<AudioSource>().PlayOneShot(krakenVoice2);
										break;
						}
				}
		}
		
		public void playSinkShipLong(){
				if(sound){
						GetComponent<AudioSource>().volume = 1 * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						GetComponent<AudioSource>().PlayOneShot(sinkShipLong);
				}
		}
		
		public void PlaySinkShipShort(){
				if(sound){
						GetComponent<AudioSource>().volume = 1 * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						GetComponent<AudioSource>().PlayOneShot(sinkShipShort);
				}
		}
		
		public void PlayShipBubbles(){
				if(sound){
						GetComponent<AudioSource>().volume = 1 * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						GetComponent<AudioSource>().PlayOneShot(shipBubbles);
				}
		}
		
		public void PlayMenuIntro(){
				if(sound){
						// Menu intro is the quietest clip, at 0.2 of the base level.
						GetComponent<AudioSource>().volume = 0.2f * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						GetComponent<AudioSource>().PlayOneShot(menuIntro);
				}
		}
		
		public void PlayMenuClick(){
				if(sound){
						GetComponent<AudioSource>().volume = 1 * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						GetComponent<AudioSource>().PlayOneShot(menuClick);
				}
		}
		
		public void PlayBonusUp(){
				if(sound){
						GetComponent<AudioSource>().volume = 1 * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						GetComponent<AudioSource>().PlayOneShot(bonusUp);
				}
		}

		
		/// <summary>
		/// The win and lose methods below differ only in the clip they play, each at full base
		/// level.
		/// </summary>
		public void PlayWinAncient(){
				if(sound){
						GetComponent<AudioSource>().volume = 1 * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						GetComponent<AudioSource>().PlayOneShot(winAncient);
				}
		}
		
		public void PlayLoseAncient(){
				if(sound){
						GetComponent<AudioSource>().volume = 1 * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						GetComponent<AudioSource>().PlayOneShot(loseAncient);
				}
		}
		
		public void PlayWinMedieval(){
				if(sound){
						GetComponent<AudioSource>().volume = 1 * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						GetComponent<AudioSource>().PlayOneShot(winMedieval);
				}
		}
		
		public void PlayLoseMedieval(){
				if(sound){
						GetComponent<AudioSource>().volume = 1 * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						GetComponent<AudioSource>().PlayOneShot(loseMedieval);
				}
		}
		
		public void PlayWinModern(){
				if(sound){
						GetComponent<AudioSource>().volume = 1 * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						GetComponent<AudioSource>().PlayOneShot(winModern);
				}
		}
		
		public void PlayLoseModern(){
				if(sound){
						GetComponent<AudioSource>().volume = 1 * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						GetComponent<AudioSource>().PlayOneShot(loseModern);
				}
		}
		
		public void PlayEmergency(){
				if(sound){
						// Emergency and guidance share the bell's 0.6 base level.
						GetComponent<AudioSource>().volume = 0.6f * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						GetComponent<AudioSource>().PlayOneShot(emergency);
				}
		}
		
		public void PlayGuidance(){
				if(sound){
						GetComponent<AudioSource>().volume = 0.6f * loudQ * PlayerPrefs.GetFloat ("soundVolume");
						GetComponent<AudioSource>().PlayOneShot(guidance);
				}
		}
}
