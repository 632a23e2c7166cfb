/*
 * Provides editor context-menu tools that resize every widget in widgetForChange, widening or
 * heightening each by amount, or resetting all of them to defW by defH.
 */
using UnityEngine;
using System.Collections.Generic;

public class WallBuilder : MonoBehaviour {

    public int amount;
    public List<UIWidget> widgetForChange;

    public int defH = 900; 
    public int defW = 1400;

    [ContextMenu("InreaseWidth on Amount")]
    void IncreaseWidth()
    {
        foreach (UIWidget wig in widgetForChange)
        {
            // Repeated runs add up, and a negative amount shrinks the widgets instead.
            wig.width += amount;
        }
    }

    [ContextMenu("Inreaseheight on Amount")]
    void IncreaseHeight()
    {
        foreach (UIWidget wig in widgetForChange)
        {
            wig.height += amount;
        }
    }

    [ContextMenu("Reset to default")]
    void ResetSize()
    {
        foreach (UIWidget wig in widgetForChange)
        {
            wig.height = defH;
            wig.width = defW;
        }
    }
}
