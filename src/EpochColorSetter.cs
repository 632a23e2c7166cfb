/*
 * Tints the UIWidget on this object by the current level: 1, 2 and 3 pick the ancient, medieval
 * and modern colors.
 */
using UnityEngine;

public class EpochColorSetter : MonoBehaviour 
{
    private UIWidget widget;

    public Color ancientColor = Color.white;
    public Color medievalColor = Color.white;
    public Color modernColor = Color.white;

	// Use this for initialization
	void Start ()
    {
        widget = GetComponent<UIWidget>();

        Color color = Color.white;

        // Levels outside 1 to 3 leave white, which overrides whatever color the widget had. Each
        // color field also defaults to white, so a field left unset leaves the widget untinted.
        switch (AppInfo.GetLevel())
        {
            case 1:
                {
                    color = ancientColor;
                    break;
                }
            case 2:
                {
                    color = medievalColor;
                    break;
                }
            case 3:
                {
                    color = modernColor;
                    break;
                }
        }
        widget.color = color;
	}
}
