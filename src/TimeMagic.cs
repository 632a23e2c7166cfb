/*
 * Builds today's UTC date at the inspector hour and minute, logs it, then logs it shifted by 8 h
 * 30 min, so 10:00 becomes 18:30.
 */
using UnityEngine;
using System;

public class TimeMagic : MonoBehaviour
{
    DateTime inTime;
    
    public int hour;
    public int minute;

    void Start () {
        inTime = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, DateTime.UtcNow.Day, hour, minute, 0);
        Debug.Log(inTime);
        inTime = inTime.AddHours(8);
        inTime = inTime.AddMinutes(30);
        Debug.Log(inTime);
    }
}
