using UnityEngine;

public class MessageSendClick : MonoBehaviour {
	public int messageId;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// NGUI calls OnClick on tap; sends this button's preset phrase id.
	/// </summary>
	void OnClick () {
		GameEventManager.SendMyMessage(messageId);
	}
}
