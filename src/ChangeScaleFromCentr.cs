/*
 * Shrinks an object as it moves horizontally away from the screen centre, recomputing its scale
 * every frame from its screen position.
 */
using UnityEngine;

public class ChangeScaleFromCentr : MonoBehaviour 
{
	public Transform selfTransform;
	public float aCom;
	public Camera camera;
	public float centerScale = 1;
	public float outScale = 0.62f;
	public Vector2 dist;
	public float lerpFactor = 1;
	
	private Vector2 centerScreen = new Vector2 (0, 0);
	private Vector2 currentPosition = new Vector2 (0, 0);
	private Vector3 screenPosition; 

	void Start () 
	{
		this.selfTransform = this.gameObject.transform;
		this.centerScreen.x =  Screen.width / 2f;

	}

	void Update () 
	{
		screenPosition = camera.WorldToScreenPoint (this.selfTransform.position);
		currentPosition.x = screenPosition.x;

		this.dist = currentPosition - this.centerScreen;
		// Only x is compared, since both y values stay zero. Example: with screen width 800, an
		// object at x 600 and lerpFactor 1, t is 200/400 = 0.5 and the scale is 1 + (0.62 - 1) *
		// 0.5 = 0.81. Mathf.Lerp clamps t at 1, so beyond the edge the scale stays at outScale.
		this.aCom = Mathf.Lerp (centerScale, outScale, this.lerpFactor * (this.dist.magnitude / this.centerScreen.x));
		this.selfTransform.localScale = new Vector3 (aCom, aCom, 1);
	}
	
	/// <summary>
	/// Returns the same unclamped t that Update used on its last frame.
	/// </summary>
	public float GetCurrentProgress()
	{
		return this.lerpFactor * (this.dist.magnitude / this.centerScreen.x);
	}
	
}
