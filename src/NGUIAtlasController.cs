/*
 * In Awake, points every listed sprite at the atlas for the current level: 1 antique, 2 medieval,
 * 3 modern.
 */
using UnityEngine;

public class NGUIAtlasController : MonoBehaviour
{

	public UIAtlas antiqueAtlas;
	public UIAtlas medievalAtlas;
	public UIAtlas modernAtlas;

	public UISprite[]	sprites;



	void Awake ()
	{

		UIAtlas atlas = null;
		int epoch = AppInfo.GetLevel ();
		
		// Any other level leaves atlas null, and that null is still assigned to every sprite.
		switch (epoch)
		{
		case 1:
			atlas = antiqueAtlas;
			break;
			
		case 2:
			atlas = medievalAtlas;
			break;
			
		case 3:
			atlas = modernAtlas;
			break;
		}

		for (int i = 0; i < sprites.Length; i++) {
			sprites [i].atlas = atlas;

		}
	}

}
