using UnityEngine;

public class UpCamera : MonoBehaviour
{
	public typeThisObject currentType;

	private float startPosition;
	private float res = 1;

	void OnEnable()
	{
		GameEventManager.disableAds += new GameEventManager.Alert(ResetPosition);
	}

	void OnDisable()
	{
		GameEventManager.disableAds -= new GameEventManager.Alert(ResetPosition);
	}

	void Start()
	{
		// Kept so ResetPosition can restore it when ads are disabled.
		startPosition = transform.localPosition.y;
		// Width-to-height ratio relative to the 1280x720 landscape screen, as in GameMainRootResize;
		// e.g. 1280x800 gives 1.6 / 1.78 = 0.9, inside the shifted range.
		res = Screen.width * 720f / (Screen.height * 1280f);
		UpPosition();
	}

	/// <summary>
	/// Calling every start
	/// </summary>
	private void UpPosition()
	{
		if (!Purchaser.isAmazon && !AMEvents.Ad.Banner.IsAdDisabled())
		{
			if (res > 0.85f && res < 0.95f)
			{
				if (currentType == typeThisObject.panel)
					transform.localPosition = new Vector2(transform.localPosition.x, startPosition + 60);
				if (currentType == typeThisObject.button)
					transform.localPosition = new Vector2(transform.localPosition.x, startPosition + 25);
			}
		}
	}

	private void ResetPosition()
	{
		transform.localPosition = new Vector2(transform.localPosition.x, startPosition);
	}

}
