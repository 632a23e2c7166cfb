/*
 * Polls once a second from Start and deactivates this object the first time AppInfo reports no-ads
 * as 1, which also ends the loop.
 */
using UnityEngine;
using System.Collections;
using SA.CrossPlatform.App;
public class PurchaseDisabler : MonoBehaviour {
    // Use this for initialization
    void Start () {
        StartCoroutine(MyUpdate());
	}
	
	IEnumerator MyUpdate () {

        while (true)
        {
            if (AppInfo.GetNoAds() == 1)
            {
                this.gameObject.SetActive(false);
                break;
            }
            yield return new WaitForSeconds(1);
        }
	}
}
