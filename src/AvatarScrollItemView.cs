/*
 * Holds the widgets of one avatar entry in the profile scroll, with its transform cached in Awake
 * for per-frame scaling.
 */
using UnityEngine;

public class AvatarScrollItemView : MonoBehaviour {

	public int ID;
	public UIWidget costRoot;
	public UIWidget lockIcon;
	public UIWidget bg;
	public UILabel labelCost;
	public UITexture avatarTexture;
	public Transform cashedTransform;
	
	void Awake () 
	{
		this.cashedTransform = this.gameObject.transform;
	}

}
