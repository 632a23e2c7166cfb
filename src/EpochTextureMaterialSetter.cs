/*
 * Picks a texture by the current level (1 ancient, 2 medieval, 3 modern) and assigns it to this
 * renderer's material once, in Awake.
 */
using UnityEngine;

public class EpochTextureMaterialSetter : MonoBehaviour {
    public Texture ancientTexture;
    public Texture medievalTexture;
    public Texture modernTexture;
    void Awake() {
        Texture texture = null;
        switch (AppInfo.GetLevel()) {
            case 1:
                texture = ancientTexture;
                break;
            case 2:
                texture = medievalTexture;
                break;
            case 3:
                texture = modernTexture;
                break;
        }
        GetComponent<Renderer>().material.mainTexture = texture;
    }
}
