/*
 * Toggles an achievement card between its small slot in a scroll list and an enlarged view
 * centered on screen. Each click cancels running tweens, swaps the collider size and which labels
 * and backgrounds are shown, and turns off drag scrolling while the card is enlarged. Update
 * lowers the sprite depths again only after the card has come back to rest at normal scale.
 */
using UnityEngine;

public class AchieveClick : MonoBehaviour 
{
	public Camera uiCamera;
	public int achieveID;
	public UITexture iconTex;

	private GameObject 	_this;
	private Transform	_transform;
	private bool		opened 			= false;
	private GameObject	achs;
	private Vector3 	sourcePos;
	private Vector3 	targetPos;
	private UIDragScrollView	dragSV;

	public UILabel		titleAchieveLabel;
	public UILabel		descriptionAchieveLabel;

	public UISprite 	bg;
	public UISprite 	bgScaled;
	private BoxCollider col;

	float colScaleMin	= 200f;
	float colScaleMax	= 3000f;
	float spriteScaleMin	= 1f;
	float spriteScaleMax	= 2.5f;

	void Start()
	{
		_transform = transform;
		col = GetComponent<BoxCollider>();
		titleAchieveLabel.enabled = false;
		descriptionAchieveLabel.enabled = false;
		bgScaled.enabled = false;
		_this = gameObject;
		dragSV = GetComponent<UIDragScrollView>();

		sourcePos = transform.localPosition;

		// The screen center is computed once, at start. Opening moves the card there in world
		// space with LeanTween.move, while closing returns it to a local position.
		targetPos = uiCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f));

		achs = _this.gameObject;
		opened = false;
		_this.transform.localScale = Vector3.one;
	}
	
	void OnClick()
	{
		float time = 0.2f;
		LeanTween.cancel(_this);
		if (opened)
		{
			dragSV.enabled = true;
			col.size = new Vector3(colScaleMin, colScaleMin, 1f);

			LeanTween.scale(_this, Vector3.one * spriteScaleMin, time).setEase(LeanTweenType.linear);
			LeanTween.moveLocal(_this, sourcePos, time);

			titleAchieveLabel.enabled = false;
			descriptionAchieveLabel.enabled = false;

			bgScaled.enabled = false;
			bg.enabled = true;
		}
		else
		{
			dragSV.enabled = false;
			// The much larger collider catches clicks over a wide area around the enlarged card,
			// so the next click there closes it.
			col.size = new Vector3(colScaleMax, colScaleMax, 1f);

			LeanTween.scale(_this, spriteScaleMax * Vector3.one, time).setEase(LeanTweenType.easeOutSine);
			// Read again on every open from rest, so the card returns to wherever scrolling had left
			// it; a card still shrinking back keeps the home it is heading for.
			if (_transform.localScale.x == spriteScaleMin)
				sourcePos = transform.localPosition;
			LeanTween.move(_this, targetPos, time).setEase(LeanTweenType.easeOutSine);

			// These raised depths draw the opened card above its neighbors. Update puts back 37
			// and 38 once the card has shrunk back.
			bg.depth = 39;
			iconTex.depth = 40;

			titleAchieveLabel.enabled = true;
			descriptionAchieveLabel.enabled = true;
			bgScaled.enabled = true;
			bg.enabled = false;
		}
		opened = !opened;
		UICamera.selectedObject = null;
	}

	void Update()
	{
		if(!LeanTween.isTweening(_this))
		{
			// Depth is lowered only when no tween is running and the scale reads exactly
			// spriteScaleMin, so a card that is opened or still closing keeps its raised depth.
			if(_transform.localScale.x == spriteScaleMin)
			{
				bg.depth = 37;
				iconTex.depth = 38;
			}
		}
	}
}
