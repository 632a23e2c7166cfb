/*
 * Keeps one NetSingleton object alive across scenes and stops the device screen from sleeping.
 */
using UnityEngine;

public class NetSingleton : MonoBehaviour
{
    private bool canPause;
    private static NetSingleton _instance;
 
    public static NetSingleton Instance {
        get {
            if (_instance == null) {
                _instance = (NetSingleton) FindObjectOfType(typeof(NetSingleton));
            }
 
            return _instance;
        }
    }
    
    private void Awake()
    {
        // This runs before the duplicate check, so even a copy that destroys itself still applies
        // the setting.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (Instance != this) {
            Destroy(gameObject);
        } else {
            DontDestroyOnLoad(gameObject);
        }
    }
}
