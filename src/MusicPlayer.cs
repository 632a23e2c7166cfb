/*
 * Keeps a single music AudioSource alive across scene loads, and any duplicate in a later scene
 * destroys itself in Awake.
 */
using UnityEngine;

[RequireComponent(typeof(AudioListener))]
[RequireComponent(typeof(AudioSource))]
class MusicPlayer : MonoBehaviour
{
    private static MusicPlayer instance;
        
    AudioSource au;

    public static MusicPlayer Instance {
        get {
            if (instance == null) {
                instance = (MusicPlayer) FindObjectOfType(typeof(MusicPlayer));
            }

            return instance;
        }
    }
        
    void Awake ()
    {
        // Instance caches the first MusicPlayer found when none is stored, so every other copy
        // destroys its whole GameObject.
        if (Instance != this) {
            Destroy(gameObject);
        } else {
            DontDestroyOnLoad(gameObject);
            au = GetComponent<AudioSource>();
        }
    }
    
    public void Play()
    {
        // Does nothing while a track is already playing, so reopening the menu does not restart
        // the music.
        if (!au.isPlaying) {
            au.Play();
        }
    }
    
    public void Stop()
    {
        au.Stop();
    }
}
