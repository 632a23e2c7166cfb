/*
 * Caches the label in Awake and, while enabled, writes into it each room name the roomName event
 * delivers.
 */
using UnityEngine;

public class RoomNameText : MonoBehaviour {

	private UILabel label;

	void Awake()
	{
		label = GetComponent<UILabel> ();
	}

	void OnEnable()
	{
		GameEventManager.roomName += SetLabel;
	}

	void OnDisable()
	{
		GameEventManager.roomName -= SetLabel;
	}

	void SetLabel(string text)
	{
		label.text = text;
	}
}
