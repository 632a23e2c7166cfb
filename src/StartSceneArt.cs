/*
 * Fits an orthographic camera so that the background sprite's full height fills the view.
 */
using UnityEngine;

public class StartSceneArt : MonoBehaviour 
{

	public SpriteRenderer background;
	
	void Start () 
	{
		
		if (background != null && background.sprite != null)
		{
			float backgroundHeight = background.sprite.bounds.size.y;
			Debug.Log("sdf " + backgroundHeight);
			// orthographicSize is half the visible height in world units.
			gameObject.GetComponent<Camera>().orthographicSize = 0.5f * backgroundHeight;
		}
		
	}
	
	void Update () 
	{
	}
}
