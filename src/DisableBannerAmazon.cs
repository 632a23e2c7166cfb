/*
 * On Amazon builds only, a coroutine hides the ad banner three seconds after this object starts.
 */
using UnityEngine;
using System.Collections;

public class DisableBannerAmazon : MonoBehaviour {
	void Start () {
        if (Purchaser.isAmazon)
            StartCoroutine(IE_DelaySetBannerVisible());
	}

    IEnumerator IE_DelaySetBannerVisible()
    {
        yield return new WaitForSeconds(3);
        AMEvents.Ad.Banner.SetBannerVisible(false);
        print("IE_DelaySetBannerVisible");
    }
}
