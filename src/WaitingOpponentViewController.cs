/*
 * Hides the wait root at start and tweens it to full scale when the play button is clicked.
 */
using UnityEngine;

public class WaitingOpponentViewController : MonoBehaviour
{
	public GameObject waitRoot;

	bool show;
	
	void Start ()
	{
		show = false;
		SetScale (Vector3.zero, false);
	}
	
	void OnEnable ()
	{
		GameEventManager.playButClick += PlayClick;
	}
	
	void OnDisable ()
	{
		GameEventManager.playButClick -= PlayClick;
	}
	
	void PlayClick ()
	{
		SetScale (Vector3.one, true);
	}
	
	void SetScale (Vector3 scale, bool tween)
	{
		// Cancels any running tween first so an older one cannot override the new scale.
		LeanTween.cancel (waitRoot);
		
		if (tween)
		{
			LeanTween.scale (waitRoot, scale, 0.3f).setEase (LeanTweenType.easeInOutSine);
			
		}else{
			
			waitRoot.transform.localScale = scale;
			
		}
	}
}
