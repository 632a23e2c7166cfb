/*
 * Runs on the info screen: fills the top label with the about text, and returns to the menu scene
 * on Escape or on a click reported with id 0.
 */
using UnityEngine;

//this script is always loaded on info scene
public class InfoManager : MonoBehaviour 
{
	void Start () 
    {
        // If no active object named TopInfoLabel exists, Find returns null and the next line
        // throws.
        GameObject top_label = GameObject.Find("TopInfoLabel");
        top_label.GetComponent<UILabel>().text = Words.about;
	}
	
	void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Exit();
        }
	}

	void OnEnable()
	{
		ButtonClick.click += ClickReceiver;
	}

	void OnDisable()
	{
		ButtonClick.click -= ClickReceiver;
	}

	void ClickReceiver(int id)
	{
		// Clicks with any other id are ignored.
		if (id == 0)
		{
			Exit();
		}
	}
	
	void Exit()
	{
        AppInfo.LoadScene(Scenes.Menu);
	}
}
