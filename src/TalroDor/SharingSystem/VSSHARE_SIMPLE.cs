/*
 * Shares the game either as a screenshot or as a link, through an Android send intent that can be
 * aimed at one app. While the component is enabled, each share button's click event calls Share
 * with the settings' share text and a ShareType. Share captures a screenshot and builds the
 * intent. Facebook sends only a link picked from links by the shareLinkId that GameEventManager
 * reports; every other type saves the screenshot as a PNG and attaches it. Start records this
 * instance for the static DO_SHARE_NATIVE and deletes leftover PNGs.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.SharingSystem
{
	public class VSSHARE_SIMPLE : MonoBehaviour
	{
		/// <summary>
		/// Set only in Start, so the last instance to start is the one DO_SHARE_NATIVE uses.
		/// </summary>
		private static VSSHARE_SIMPLE self;
		public NewCommonAppSettings commonAppSettings;
		public bool forceSDCardPermission;

		public ScreenshotMaker screenshotMaker;

		string screenshotPath;

		Texture2D screenshot;

		bool withText = true;

        private int shareLinkId;
        /// <summary>
        /// Indexed by shareLinkId, which starts at 0 and so selects the first entry until an id
        /// arrives. An id outside 0 to 13 throws at the Facebook lookup, before the try block, so
        /// no intent is sent and no success is reported.
        /// </summary>
        private string[] links = new string[] {
            string.Empty,
            "https://share.example/link1",
            "https://share.example/link2",
            "https://share.example/link3",
            "https://share.example/link4",
            "https://share.example/link5",
            "https://share.example/link6",
            "https://share.example/link7",
            "https://share.example/link8",
            "https://share.example/link9",
            "https://share.example/link10",
            "https://share.example/link11",
            "https://share.example/link12",
            "https://share.example/link13"
        };

        private void Awake()
		{
		}

		private void Start()
		{
			self = this;
			// Removes every .png in persistent data, not just the screenshot this class writes.
			ClearSavedScreenShots ();
			AndroidJNIHelper.debug = true;
		}

		private void OnEnable()
		{
			// Subscribing here and unsubscribing in OnDisable keeps a disabled component from
			// reacting to clicks or link ids.
			NativeShareButClick.click += OnClickedNativeSharing;
            FacebookShareButClick.click += OnClickedOnFacebook;
            TwitterShareButClick.click += OnClickedOnTwitter;
			WhatsappShareButClick.click += OnClickedOnWhatsapp;
			InstagramShareButClick.click += OnClickedOnInstagram;
            GameEventManager.shareLinkId += SetShareLinkId;
        }

		private void OnDisable()
		{
			NativeShareButClick.click -= OnClickedNativeSharing;
			FacebookShareButClick.click -= OnClickedOnFacebook;
			TwitterShareButClick.click -= OnClickedOnTwitter;
			WhatsappShareButClick.click -= OnClickedOnWhatsapp;
			InstagramShareButClick.click -= OnClickedOnInstagram;
            GameEventManager.shareLinkId -= SetShareLinkId;
        }

        private void SetShareLinkId(int id)
        {
            this.shareLinkId = id;
        }

		public void OnClickedNativeSharing()
		{
			Share (commonAppSettings.shareText, ShareType.Native);
            AnalyticsEvent.Send("Button click", "Button", "Share Native");
        }

		public void OnClickedOnFacebook()
		{
			Share (commonAppSettings.shareText, ShareType.Facebook);
            AnalyticsEvent.Send("Button click", "Button", "Share Facebook");
        }

		public void OnClickedOnTwitter()
		{
			Share (commonAppSettings.shareText, ShareType.Twitter);
            AnalyticsEvent.Send("Button click", "Button", "Share Twitter");
        }

		public void OnClickedOnWhatsapp()
		{
			Share (commonAppSettings.shareText, ShareType.Whatsapp);
            AnalyticsEvent.Send("Button click", "Button", "Share Whatsapp");
        }

		public void OnClickedOnInstagram()
		{
			Share (commonAppSettings.shareText, ShareType.Instagram);
            AnalyticsEvent.Send("Button click", "Button", "Share Instagram");
        }

		void Share(string text, ShareType shareType)
		{
			// The screenshot is captured even for Facebook, which never attaches it.
			screenshot = screenshotMaker.TakeScreenshot ();
			OpenShareImageMobileNativeDialog (shareType, text);
		}

		public static void DO_SHARE_NATIVE()
		{
			self.OnClickedNativeSharing ();
		}

		void ClearSavedScreenShots()
		{
			var info = new DirectoryInfo (Application.persistentDataPath);

			var fileInfo = info.GetFiles ("*.png");
			foreach (var f in fileInfo) {
				File.Delete (f.FullName);
			}
		}
	

		private void OpenShareImageMobileNativeDialog(ShareType shareType, string shareText)
		{
			if (Application.isEditor) {
                Debug.LogWarning ("********** Very Simple Share doesn't work in the editor. **********");
                Debug.LogWarning ("********** share text will be : " + shareText + " **********");
				return;
			}

			// The switch sets these two values and decides how the intent is built below.
			bool isTextOnly = false;
			string packageName = string.Empty;

			switch (shareType) {
			case ShareType.Facebook:
				packageName = "com.facebook.katana";
                    // Facebook discards the caller's share text and sends only the selected link,
                    // as plain text.
                    shareText = links[shareLinkId];
				isTextOnly = true;
				break;
			case ShareType.Twitter:
				packageName = "com.twitter.android";
				break;
			case ShareType.Whatsapp:
				packageName = "com.whatsapp";
				break;
			case ShareType.Instagram:
				packageName = "com.instagram.android";
				break;
			case ShareType.Native:
				// Null skips setPackage, leaving Android to choose or offer the receiving app.
				packageName = null;
				break;
			}

			try {
				AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
				AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
				intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
				// The same text fills both the body and the subject extras.
				intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), 
					shareText);
				intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), 
					shareText);

				if (isTextOnly) {
					intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
				} else {
					//share image
					string destination = Application.persistentDataPath + "/ScreenshotVSSHARE.png";
					// The file name is fixed, so each share overwrites the previous image, and the
					// next Start deletes it.
					File.WriteAllBytes (destination, screenshot.EncodeToPNG ());
					AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");
					AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("parse", "file://" + destination);
					intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_STREAM"), uriObject);
					intentObject.Call<AndroidJavaObject> ("setType", "image/png");
				}

				// Only targeted shares are limited to a single app.
				if (packageName != null)
					intentObject.Call<AndroidJavaObject> ("setPackage", packageName);

				//start activity
				AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
				currentActivity.Call("startActivity", intentObject);
			} catch(Exception e)  {
				//if package name could not be found (app hasn't been installed)
				Debug.Log(e);
				// Any exception while building or starting the intent ends here, not only a
				// missing app, and opens the store page for packageName; Native has none to open.
				if (packageName != null)
					Application.OpenURL("market://details?id="+packageName);
			}
			// This runs after the try/catch, so a success is reported even when an exception was
			// caught and the store page was opened. Only the editor early return skips it.
			GameEventManager.SendSuccessShare();
		}
	}
}
