/*
 * Mirrors ShipPosController.isReady on the random button sprite, polling it every frame, and
 * collapses the button when Play is clicked.
 */
using UnityEngine;

public class RandomButtonViewController : MonoBehaviour 
{
	
	public UISprite randomButtonTexture;
	public string normalTexName;
	public string readyTexName;
	private bool isReady;

	// Use this for initialization
	void Start () 
	{
		UpdateView ();
	}
	
	void OnEnable()
	{
		GameEventManager.playButClick += PlayClick;
	}
	void OnDisable()
	{
		GameEventManager.playButClick -= PlayClick;
	}
	
	private void PlayClick()
	{
		// Collapses instantly to zero scale, with no tween.
		this.SetScale(Vector3.zero, false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The sprite is reassigned only when the flag changes, not every frame.
		if (this.isReady != ShipPosController.isReady)
		{
			this.isReady = ShipPosController.isReady;
			this.UpdateView();
		}
	}
	
	// обновление вида
	private void UpdateView ()
	{
		if (this.isReady == false)
		{ 
			this.randomButtonTexture.spriteName = normalTexName;
		}
		else
		{
			this.randomButtonTexture.spriteName = readyTexName;
		}
		
	}
	
	// анимация
	private void SetScale(Vector3 scale, bool tween)
	{
		// Running tweens are cancelled first, so an older tween cannot overwrite an instant set or
		// a new tween.
		LeanTween.cancel (this.randomButtonTexture.gameObject);
		
		if (tween != true)
			this.randomButtonTexture.transform.localScale = scale;
		else
			LeanTween.scale (this.randomButtonTexture.gameObject, scale, 0.3f).setEase (LeanTweenType.easeInOutSine);
	}

}
