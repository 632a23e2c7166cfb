/*
 * Shows the play button only while the ships are ready and on the desk. Scale changes are tweened,
 * and the button's collider is enabled to match; a play click hides the button at once.
 */
using UnityEngine;

public class PlayButtonViewController : MonoBehaviour 
{

	public GameObject playButton;

	bool showBut;

	Collider col;
	
	// Use this for initialization
	void Start () 
	{
		col = playButton.GetComponent<BoxCollider> (); 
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

	/// <summary>
	/// Leaves showBut unchanged, so the button stays hidden until the ready/desk state turns false
	/// and then true again.
	/// </summary>
	void PlayClick ()
	{
		SetScale (Vector3.zero, false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		bool show = ShipPosController.isReady && ShipPosController.onDesk;
		// Reacts only to changes, so the tween is not restarted every frame.
		if (showBut != show)
		{
			showBut = show;
			UpdateView ();
		}
	}
	
	void UpdateView ()
	{
		if (!showBut)
		{
			SetScale (Vector3.zero, true);
		} else{
			SetScale (Vector3.one, true);
		}
	}

	
	void SetScale (Vector3 scale, bool tween)
	{
		// Cancels running tweens first so an older tween cannot override the new scale.
		LeanTween.cancel (playButton);
		
		if (tween)
		{
			LeanTween.scale (playButton, scale, 0.3f).setEase (LeanTweenType.easeInOutSine);
		
		}else{
		
			playButton.transform.localScale = scale;
			
		}
		
		// The collider follows the target scale at once, even while a tween is still running.
		col.enabled = scale.x > 0;
	}
}
