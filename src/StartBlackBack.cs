/*
 * At start, fades the attached texture from opaque black to fully transparent over one second.
 */
using UnityEngine;

public class StartBlackBack : MonoBehaviour {


	// Use this for initialization
	void Start () 
	{
		LeanTween.value (gameObject, Alpha, 1.0f, 0.0f, 1.0f)
				 .setEase (LeanTweenType.easeInOutSine);
	}

	void Alpha(float _val)
	{
		GetComponent<UITexture> ().color = new Color (0, 0, 0, _val);
	}
}
