/*
 * Holds store links and share wording that can be edited in the inspector, and joins them into one
 * message: the prefix, the iOS link, the Android link, then the suffix, each on its own line.
 */
using UnityEngine;

public class NewCommonAppSettings : MonoBehaviour
{
	public string URL_IOS = "https://itunes.apple.com/us/app/id";
	public string URL_GOOGLEPLAY = "https://play.google.com/store/apps/details?id=";

	public string shareTextBeforeUrl = "///// BEFORE URL -  ";
	public string shareTextAfterUrl = "  - AFTER URL /////";

	public string shareText
	{
		get
		{
			return this.shareTextBeforeUrl + "\niOS: " + this.URL_IOS + "\nAndroid: " + this.URL_GOOGLEPLAY + "\n" + this.shareTextAfterUrl;
		}
	}
}
