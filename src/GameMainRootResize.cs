using UnityEngine;

public class GameMainRootResize : MonoBehaviour
{

		// Use this for initialization
		void Awake ()
		{
				int x = Screen.width;
				int y = Screen.height;
				// Equals 1 at a 16:9 aspect. Narrower screens shrink, e.g. 4:3 gives 0.75.
				float scale = (x * 720f) / (y * 1280f);
				if (scale < 1f) {
						transform.localScale = new Vector3 (scale, scale, 1f);
				}
		}
	
		// Update is called once per frame
		void Update ()
		{
		}

}
