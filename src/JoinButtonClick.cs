/*
 * Raises a click event carrying this row's id, then a parameterless click, then a Join analytics
 * event.
 */
using UnityEngine;

public class JoinButtonClick : MonoBehaviour {

    public delegate void Click (int id);
    public static event Click click;

    public delegate void ClickEmpty();
    public static event ClickEmpty clickEmpty;

    public RowId rowId;

    void OnClick() {
        // rowId must be assigned; its id is the index ConnectionController uses into its room
        // list.
        if (JoinButtonClick.click != null) JoinButtonClick.click (rowId.id);
        if(JoinButtonClick.clickEmpty != null) JoinButtonClick.clickEmpty();
		AnalyticsEvent.Send("Button click", "Button", "Join");
    }
}
