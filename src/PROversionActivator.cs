/*
 * Marks the app as pro and disables ads on Awake, then loads sceneToGo when the custom-code plugin
 * reports ready, or at once if waiting is off.
 */
using UnityEngine;
using SA.CrossPlatform.App;

public class PROversionActivator : MonoBehaviour {

	public static bool pro;
	public string sceneToGo = "game";
    public bool waitForCustomCodeLoaded = true;
	// Use this for initialization
	void Awake () {
		pro = true;
        AppInfo.SetNoAds();

        CustomCode.CustomResourcesManager.isInitPlugin(GoGameScene);
        if (!waitForCustomCodeLoaded)
            GoGameScene();
        
	}

    void GoGameScene()
    {
        Application.LoadLevel(sceneToGo);
    }
}
