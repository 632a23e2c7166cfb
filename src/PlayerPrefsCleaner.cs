/*
 * Erases all stored app data through AppInfo when this object wakes.
 */
using UnityEngine;

public class PlayerPrefsCleaner : MonoBehaviour {
    void Awake()
    {
        AppInfo.DeleteAllData();
    } 
}
