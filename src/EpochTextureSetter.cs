/*
 * Swaps the UITexture on this object for one of three textures chosen by the current level, with
 * levels 1, 2 and 3 mapping to the 9x6, 10x7 and 12x8 fields.
 */
using UnityEngine;

public class EpochTextureSetter : MonoBehaviour 
{
    public Texture tex_9x6;
    public Texture tex_10x7;
    public Texture tex_12x8;

    private UITexture texture;

	void Start () 
    {
        texture = GetComponent<UITexture>();

        // Any other level keeps the texture assigned in the editor.
        switch (AppInfo.GetLevel())
        {
            case 1:
                {
                    texture.mainTexture = tex_9x6;
                    break;
                }
            case 2:
                {
                    texture.mainTexture = tex_10x7;
                    break;
                }
            case 3:
                {
                    texture.mainTexture = tex_12x8;
                    break;
                }
        }

	}
	

}
