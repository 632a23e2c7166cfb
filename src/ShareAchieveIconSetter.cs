/*
 * Caches the UITexture in Awake and, while enabled, shows each texture that the achieveImage event
 * delivers.
 */
using UnityEngine;

public class ShareAchieveIconSetter : MonoBehaviour {

	private UITexture tex;

	void Awake()
	{
		tex = GetComponent<UITexture> ();
	}

	void OnEnable()
	{
		GameEventManager.achieveImage += SetImage;
	}

	void OnDisable()
	{
		GameEventManager.achieveImage -= SetImage;
	}

	void SetImage(Texture2D image)
	{
		tex.mainTexture = image;
	}
}
