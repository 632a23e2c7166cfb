/*
 * Captures the screen into a texture, keeps it on a persistent object named "__screenshot__", and
 * moves an NGUI share panel between closed, icon and share-window states before handing the image
 * to the Android share chooser. TakeScreenshot starts the GetScreenshot coroutine, which toggles
 * the configured objects, reads pixels at end of frame, plays the flash, stores the texture and
 * raises screenshotTaken before updating the preview widget. ShowShareElement, OpenShareWindow and
 * CloseShareWindow tween the panel with LeanTween and set state, whose setter raises the matching
 * static event before writing shareSettings.state. The static DO methods forward to the instance
 * stored in self during Start, so Start must have run before they are called.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using TalroDor.SharingSystem;

namespace TalroDor.SharingSystem
{
    public class VSSHARE_NGUI : MonoBehaviour
    {

#region DELEGATES

		/// <summary>
		/// Each static event fires from the state setter when the panel is set to the matching
		/// state, even if it was already in it; because the events are static, subscriptions
		/// outlive the objects that made them unless removed.
		/// </summary>
		[System.Serializable]
		public delegate void OnButtonShareIsClosedHandler();
		[SerializeField]
		public static event OnButtonShareIsClosedHandler buttonShareIsClosed;

		[System.Serializable]
		public delegate void OnButtonShareisIconHandler();
		[SerializeField]
		public static event OnButtonShareisIconHandler buttonShareisIcon;

		[System.Serializable]
		public delegate void OnButtonShareIsShareWindowHandler();
		[SerializeField]
		public static event OnButtonShareIsShareWindowHandler buttonShareIsShareWindow;

		/// <summary>
		/// screenshotTaken is raised once per capture, with the same texture that has just replaced
		/// the previous one in the container.
		/// </summary>
		[System.Serializable]
		public delegate void OnScreenshotTakenHandler(Texture2D tex);
		[SerializeField]
		public static event OnScreenshotTakenHandler screenshotTaken;
		#endregion


        /// <summary>
        /// commonAppSettings supplies shareText for the click handlers, OpenShareWindow and the
        /// parameterless ShareScreenshot.
        /// </summary>
        public NewCommonAppSettings commonAppSettings;

        /// <summary>
        /// shareSettings holds the value behind the state property and the flag Start checks when a
        /// capture survives from an earlier scene.
        /// </summary>
        public ShareSettings shareSettings;

        /// <summary>
        /// Entries of objectsToHideOnTheScreenshot are deactivated only for the capture frame;
        /// objectsToShowOnTheScreenshot works the other way round, and Awake starts them inactive.
        /// Null entries are skipped in both.
        /// </summary>
        public GameObject[] objectsToHideOnTheScreenshot;
        public GameObject[] objectsToShowOnTheScreenshot;

        // Buttons
        public GameObject openScreenshotBut;
        public GameObject closeScreenshotBut;
        // flash
        public UIWidget flash;
        // photoSound
        public AudioClip photoSound;

        // share element display settings
        [Header ("SHARE ELEMENT DISPLAY SETTINGS")]
        public GameObject shareElement;
        public GameObject shareBut;
        public UITexture screenshotImage;
        /// <summary>
        /// The default fields are the icon pose and the opened fields the window pose; Vector2
        /// values become Vector3 with z set to 0 wherever they are passed or assigned as Vector3.
        /// </summary>
        public Vector2 defaultLocalPosition;
        public Vector3 defaultLocalRotation;
        public Vector2 defaultLocalScale;
        public Vector2 openedLocalPosition;
        public Vector3 openedLocalRotation;
        public Vector2 openedLocalScale;

        /// <summary>
        /// withText chooses, in the parameterless ShareScreenshot, between sending shareText and
        /// empty text; takeFullScreen chooses a full-screen capture over a centred square one. Both
        /// are fixed at true here.
        /// </summary>
        private bool withText = true;
        private bool takeFullScreen = true;

        /// <summary>
        /// Assigned in Start; the static dispatchers, isScreenshotAvailable and TakeScreenshot all
        /// dereference it.
        /// </summary>
        private static VSSHARE_NGUI self;

		Vector2 VSSHARE_START_POSITION;

        private string screenshotPath;

        private AudioSource audioSource;

        /// <summary>
        /// Read from Screen on every access, so captures follow the current resolution and
        /// orientation.
        /// </summary>
        private float width { get { return Screen.width; } }

        private float height { get { return Screen.height; } }

        private bool isPortrait
        {
            get
            {
                // The comparison is strict, so a square screen counts as landscape.
                return (Screen.width < Screen.height);
            }
        }

        private bool m_isAnimating = false;

        /// <summary>
        /// Setting the flag also sets openScreenshotBut to the opposite, hiding the open button
        /// while it is true; OpenShareWindow and CloseShareWindow return early while it is true.
        /// </summary>
        private bool isAnimating
        {
            get
            {
                return m_isAnimating;
            }

            set
            {
                m_isAnimating = value;
                openScreenshotBut.SetActive(!value);
            }
        }

        private ButtonShareState state
        {
            get
            {
                return shareSettings.state;
            }

            // The event is raised before the new value is stored, so a handler calling
            // GetButtonShareState during the callback still sees the previous state.
            set
            {
                if (value == ButtonShareState.isClosed && buttonShareIsClosed != null)
                {
					buttonShareIsClosed();
                }

                if (value == ButtonShareState.isIcon && buttonShareisIcon != null)
                {
                    buttonShareisIcon();
                }

                if (value == ButtonShareState.isShareWindows && buttonShareIsShareWindow != null)
                {
                    buttonShareIsShareWindow();
                }

                shareSettings.state = value;
            }
        }

        // check if the screenshot exist
        public static bool isScreenshotAvailable
        {
            get
            {
                // True once any object named "__screenshot__" exists, found through spriteGO on
                // the stored instance.
                bool result = false;

                if (self.spriteGO != null)
                {
                    result = true;
                }

                return result;
            }
        }

        GameObject _spriteGO;
        GameObject spriteGO
        {
            get
            {
                // The lookup result is cached; a destroyed object compares equal to null under
                // Unity's overloaded ==, so it is searched for again.
                if (_spriteGO == null)
                {
                    _spriteGO = GameObject.Find("__screenshot__");
                }

                return _spriteGO;
            }
        }

        Texture2D screenshot
        {
            get
            {
                // Assumes the found object carries a TextureContainer, which GetScreenshot always
                // adds when it creates the object.
                return spriteGO.GetComponent<TextureContainer>().texture;
            }
        }

        /*
         * PUBLIC
         * */

        /// @brief
        /// return true if screenshot available
        /// Screenshot Button display
        public bool ShowShareElement()
        {
            // With no capture the panel is hidden and the state is set to isClosed; otherwise it
            // is activated, tweened to the icon pose and set to isIcon. The return value tells
            // callers which case happened.
            if (!isScreenshotAvailable)
            {
                shareElement.gameObject.SetActive(false);
                state = ButtonShareState.isClosed;
                return false;
            }

            shareElement.gameObject.SetActive(true);
            AnimateZoomToIcon();

            state = ButtonShareState.isIcon;
            return true;
        }

        // Screenshot Button hide
        public void HideShareElement()
        {
            // Deactivates the panel immediately and leaves state unchanged.
            shareElement.gameObject.SetActive(false);
            AnimateZoomToZero();
        }

        // ShareBut display
        public void OpenShareWindow()
        {
            if (isAnimating) return;

            // In isIcon the first press zooms to the window; a press while already in
            // isShareWindows shares natively; in isClosed nothing happens.
            switch (state)
            {
                case ButtonShareState.isShareWindows:
                    ShareScreenshot(commonAppSettings.shareText, ShareType.Native);
                    break;
                case ButtonShareState.isIcon:
                    AnimateZoomToWindow();
                    state = ButtonShareState.isShareWindows;
                    break;
            }
        }


        // zoom out screenShotBt 
        public void CloseShareWindow()
        {
            // Returns to the icon pose and isIcon from whatever state the panel is in.
            if (isAnimating) return;
            HideCloseScreenshotBut();
            AnimateZoomToIcon();
            state = ButtonShareState.isIcon;
        }

        public void OnClickedNativeSharing()
        {
            ShareScreenshot(commonAppSettings.shareText, ShareType.Native);
        }

        public void OnClickedOnFacebook()
        {
            ShareScreenshot(commonAppSettings.shareText, ShareType.Facebook);
        }

        public void OnClickedOnTwitter()
        {
            ShareScreenshot(commonAppSettings.shareText, ShareType.Twitter);
        }

        public void OnClickedOnWhatsapp()
        {
            ShareScreenshot(commonAppSettings.shareText, ShareType.Whatsapp);
        }

        public void ShareScreenshot(string text, ShareType shareType)
        {
            // Only Native passes the text; Facebook, Twitter and Whatsapp all take the default
            // branch, which opens the same native dialog with empty text.
            switch (shareType)
            {
                case ShareType.Native:

                    OpenShareImageMobileNativeDialog(text);
                    break;
                default:

                    OpenShareImageOnlyMobileNativeDialog();
                    break;
            }
        }

        /// <summary>
        /// The argument goes straight to SetActive, so passing false hides the listed objects.
        /// </summary>
        private void HideObjectsOnScreenshot(bool _isVisible)
        {
            foreach (GameObject go in objectsToHideOnTheScreenshot)
            {
                if (go != null)
                {
                    go.SetActive(_isVisible);
                }
            }
        }

        private void ShowObjectsOnScreenshot(bool _isVisible)
        {
            foreach (GameObject go in objectsToShowOnTheScreenshot)
            {
                if (go != null)
                {
                    go.SetActive(_isVisible);
                }
            }
        }

        private void DoFlash(System.Action callback)
        {
            // IEDoFlash halves the 0.2 s: 0.1 s fading in and 0.1 s fading out, with the callback
            // run after the first 0.1 s, when the flash is fully opaque.
            float time = 0.2f;
            StartCoroutine(IEDoFlash(time, () =>
            {
                if (callback != null)
                {
                    callback();
                }
            }));
        }


        private void ResetFlash()
        {
            // The flash widget starts transparent so it is only seen during a capture.
            flash.alpha = 0;
        }

        private void ShowCloseScreenshotBut()
        {
            if (closeScreenshotBut != null)
            {
                closeScreenshotBut.SetActive(true);
            }
        }

        private void HideCloseScreenshotBut()
        {
            if (closeScreenshotBut != null)
            {
                closeScreenshotBut.SetActive(false);
            }
        }

        #region TWEEN ANIMATION
        void AnimateZoomToWindow ()
		{
			// The window pose shows the close button and turns on shareBut's BoxCollider; the icon
			// and zero poses turn both off.
			float time = 0.3f;
            AnimateZoom(shareElement, openedLocalPosition, openedLocalRotation, openedLocalScale, time);
            closeScreenshotBut.SetActive(true);
            shareBut.GetComponent<BoxCollider>().enabled = true;
        }


        void AnimateZoomToIcon ()
        {
            float time = 0.3f;
            AnimateZoom(shareElement, defaultLocalPosition, defaultLocalRotation, defaultLocalScale, time);

            closeScreenshotBut.SetActive(false);
            shareBut.GetComponent<BoxCollider>().enabled = false;
        }

        void AnimateZoomToZero ()
        {
            float time = 0.3f;
            AnimateZoom(shareElement, defaultLocalPosition, defaultLocalRotation, Vector3.zero, time);

            closeScreenshotBut.SetActive(false);
            shareBut.GetComponent<BoxCollider>().enabled = false;
        }

        void AnimateZoom(GameObject obj, Vector3 toPos, Vector3 toRot, Vector3 toScale, float time)
        {
            // Cancelling first lets a new zoom replace one still running instead of both tweening
            // the same transform.
            LeanTween.cancel(obj);
            LeanTween.scale(obj, toScale, time).setEase(LeanTweenType.easeInOutSine);
            LeanTween.rotateLocal(obj, toRot, time).setEase(LeanTweenType.easeInOutSine);
            LeanTween.moveLocal(obj, toPos, time).setEase(LeanTweenType.easeInOutSine);
            
        }

        /// <summary>
        /// The Set methods apply a pose instantly without tweening, cancelling any running tween;
        /// Start uses SetZeroZoom so the panel starts at zero scale.
        /// </summary>
        void SetOpenedZoom ()
        {
            LeanTween.cancel(shareElement.gameObject);
            shareElement.transform.localScale = openedLocalScale;
            shareElement.transform.localPosition = openedLocalPosition;
            shareElement.transform.localRotation = Quaternion.Euler(openedLocalRotation);
        }

        void SetDefaultZoom ()
        {
            LeanTween.cancel(shareElement.gameObject);
            shareElement.transform.localScale = defaultLocalScale;
            shareElement.transform.localPosition = defaultLocalPosition;
            shareElement.transform.localRotation = Quaternion.Euler(defaultLocalRotation);
        }

        void SetZeroZoom ()
        {
            LeanTween.cancel(shareElement.gameObject);
            shareElement.transform.localScale = Vector3.zero;
            shareElement.transform.localPosition = defaultLocalPosition;
            shareElement.transform.localRotation = Quaternion.Euler(defaultLocalRotation);
        }
        #endregion

        #region DISPATCHER
        // DISPATCHER METHOD for showing share window
        public static void DOShowShareWindow()
        {
            // Each dispatcher uses self, which stays null until Start, so calling any of them
            // earlier throws a NullReferenceException.
            self.OpenShareWindow();
        }

        // DISPATCHER METHOD to check state
        public static ButtonShareState GetButtonShareState()
        {
            return self.shareSettings.state;
        }

        // DISPATCHER METHOD for showing Screenshot button
        public static bool DOSHowShareElement()
        {
            return self.ShowShareElement();
        }

        // DISPATCHER METHOD for hiding Screenshot button
        public static void DOHideShareElement()
        {
            self.HideShareElement();
        }

        // DISPATCHER METHOD for sharing screenshot
        public static void DOShareScreenshot(string text, ShareType shareType)
        {
            self.ShareScreenshot(text, shareType);
        }
        
        // DISPATCHER METHOD for close share window
        public static void DOCloseShareWindow()
        {
            self.CloseShareWindow();
        }

        // DISPATCHER METHOD for desactivating from other classes
        public static void DODesactivate()
        {
            // Only deactivates the panel; state and its events are left untouched.
            self.shareElement.gameObject.SetActive(false);
        }

        // DISPATCHER METHOD to take a screenShot
        public static void DOTakeScreenShot()
        {
            self.TakeScreenshot();
        }

        #endregion

        /*
		 * PRIVATE
		 * */
        #region PRIVATE
        IEnumerator GetScreenshot()
        {
            // Objects are toggled before waiting so the frame being read is rendered with them
            // changed.
            ShowObjectsOnScreenshot(true);
            HideObjectsOnScreenshot(false);

            // ReadPixels has to run after the frame has finished rendering, which
            // WaitForEndOfFrame provides.
            yield return new WaitForEndOfFrame();

            Texture2D createdTexture = null;
            if (takeFullScreen)
            {
                createdTexture = new Texture2D((int)width, (int)height, TextureFormat.RGB24, false);
                createdTexture.ReadPixels(new Rect(0, 0, width, height), 0, 0, false);
            }
            else
            {
                if (isPortrait)
                {
                    // Portrait square capture: on a 1080x1920 screen the rect starts at y = (1920
                    // - 1080) / 2 = 420 and covers 1080x1080, the vertical centre.
                    createdTexture = new Texture2D((int)width, (int)width, TextureFormat.RGB24, false);
                    createdTexture.ReadPixels(new Rect(0, (Screen.height - width) / 2, width, width), 0, 0, false);
                }
                else
                {
                    createdTexture = new Texture2D((int)height, (int)height, TextureFormat.RGB24, false);
                    createdTexture.ReadPixels(new Rect(0, (Screen.width - height) / 2, height, height), 0, 0, false);
                }
            }
            // Apply uploads the read pixels so the texture can be drawn by the preview widget.
            createdTexture.Apply();

            // The scene is restored before the flash starts, so the toggled objects are visible
            // again under it.
            ShowObjectsOnScreenshot(false);
            HideObjectsOnScreenshot(true);

            // The texture is stored only once the flash is fully opaque, so the preview changes
            // while covered.
            DoFlash(() =>
            {
                GameObject spriteObj = GameObject.Find("__screenshot__");
                TextureContainer texContainerComp = null;

                if (spriteObj == null)
                {
                    spriteObj = new GameObject();
                    texContainerComp = spriteObj.AddComponent<TextureContainer>();
                    spriteObj.name = "__screenshot__";
                }
                else
                {
                    texContainerComp = spriteObj.GetComponent<TextureContainer>();
                }
                // Keeping the container across scene loads is what lets Start in a later scene
                // find an earlier capture through isScreenshotAvailable.
                DontDestroyOnLoad(spriteObj);
                // The previous capture is released before the new one takes its place.
                if (texContainerComp.texture != null)
                {
                    Destroy(texContainerComp.texture);
                }
                texContainerComp.texture = createdTexture;

                // send event
                if (screenshotTaken != null)
                {
                    screenshotTaken(createdTexture);
                }

                // SET IMAGE
                SetImage(screenshotImage, screenshot);

            });

            yield return 0;
        }

        IEnumerator IEDoFlash(float time, System.Action onCompleted)
        {
            // Uses the AudioSource fetched in Awake.
            audioSource.PlayOneShot(photoSound);

            time /= 2;

            LeanTween.value(flash.gameObject, value => { flash.alpha = value; }, 0, 1, time);
            // The second tween is delayed by the first one's duration, giving fade in then fade
            // out.
            LeanTween.value(flash.gameObject, value => { flash.alpha = value; }, 1, 0, time).setDelay(time);

            yield return new WaitForSeconds(time);

            if (onCompleted != null)
            {
                onCompleted();
            }

        }


        void Awake()
        {
            // The AudioSource must sit on the same GameObject for IEDoFlash to play the sound.
            audioSource = GetComponent<AudioSource>();

            shareElement.gameObject.SetActive(false);
            if (closeScreenshotBut != null)
            {
                closeScreenshotBut.SetActive(false);
            }

            // Setting state here raises buttonShareIsClosed for any subscriber already attached.
            state = ButtonShareState.isClosed;
            ShowObjectsOnScreenshot(false);
		}


        void Start()
        {
			// From this point the static dispatchers can reach this instance.
			self = this;
            ResetFlash();
            SetZeroZoom();

            // Deletes every .png in persistentDataPath, including the file written by earlier
            // shares.
            ClearSavedScreenShots();

			VSSHARE_START_POSITION = this.transform.position;

			AndroidJNIHelper.debug = true;

			// A capture kept from an earlier scene is shown in the preview; the panel is reopened
			// as an icon only if the settings flag allows it.
			if (isScreenshotAvailable)
            {
                shareElement.gameObject.SetActive(true);

                // SET IMAGE
                SetImage(screenshotImage, screenshot);

                if (shareSettings.showButtonShareWhenSceneRestartIfScreenshotAvailable)
                {
                    ShowShareElement();
                }
            }

            //fit nGUI texture
            if (isPortrait)
            {
                // Matches the preview's aspect to the screen: portrait 1080x1920 with height 800
                // gives width 800 * 1080 / 1920 = 450; landscape 1920x1080 with width 800 gives
                // height 450. Integer division drops any remainder.
                screenshotImage.width = (screenshotImage.height * Screen.width / Screen.height);
            }
            else
            {
                screenshotImage.height = (screenshotImage.width * Screen.height / Screen.width);
            }

        }


        void OnEnable()
        {
            // Each subscription here is removed in OnDisable, so a disabled panel does not react
            // to those buttons.
            ScreenshotWindowOpenButClick.click += OpenShareWindow;
            ScreenshotWindowCloseButClick.click += CloseShareWindow;
            NativeShareButClick.click += OnClickedNativeSharing;
        }

        void OnDisable()
        {
            ScreenshotWindowOpenButClick.click -= OpenShareWindow;
            ScreenshotWindowCloseButClick.click -= CloseShareWindow;
            NativeShareButClick.click -= OnClickedNativeSharing;
        }


        void ClearSavedScreenShots()
        {
            DirectoryInfo directory = new DirectoryInfo(Application.persistentDataPath);
            var fileInfo = directory.GetFiles("*.png");
            foreach (var file in fileInfo)
            {
                File.Delete(file.FullName);
            }
        }

        /// <summary>
        /// Clears the texture first, then assigns the new one to the widget.
        /// </summary>
        void SetImage(UIBasicSprite widget, Texture2D tex)
        {
            // first remove last one from memory
            widget.mainTexture = null;

            // set new one
            widget.mainTexture = tex;

            Debug.Log("set texture");
        }
        #endregion


        public void TakeScreenshot()
        {
            // Runs the coroutine on self, so even a direct call needs Start to have run.
            self.StartCoroutine(self.GetScreenshot());
        }

        public void ShareScreenshot()
        {
            // withText is always true here, so shareText is sent.
            if (withText)
            {
                self.OpenShareImageMobileNativeDialog(commonAppSettings.shareText);
            }
            else
            {
                self.OpenShareImageOnlyMobileNativeDialog();
            }
        }

        #region NATIVE SHARING
        private void OpenShareImageOnlyMobileNativeDialog()
        {
            // Same dialog with an empty text.
            OpenShareImageMobileNativeDialog(string.Empty);
        }

        private void OpenShareImageMobileNativeDialog(string shareText)
        {
            // if we're in the editor, we can't share anything, just log it to the console.
            if (Application.isEditor)
            {
                Debug.LogWarning("********** Very Simple Share doesn't work in the editor. **********");
                Debug.LogWarning("********** share text will be : " + shareText + " **********");
                return;
            }

            // The same file name is used each time, so every share overwrites the previous file.
            var screenShotPath = Application.persistentDataPath + "/ScreenshotVSSHARE.png";

            // Encodes the stored capture as PNG; it needs a capture to exist.
            System.IO.File.WriteAllBytes(screenShotPath, screenshot.EncodeToPNG());

            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            // Builds an ACTION_SEND intent carrying the PNG as EXTRA_STREAM through a file URI,
            // plus shareText as EXTRA_TEXT.
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + screenShotPath);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("setType", "image/png");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText);

            // get current activity
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            // create new chooser
            AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share");
            currentActivity.Call("startActivity", chooser);
        }
        #endregion
    }
}
