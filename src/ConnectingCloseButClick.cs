/*
 * On click, raises the connect-close event, which CoinsPanelViewController answers by showing.
 */
using UnityEngine;

public class ConnectingCloseButClick : MonoBehaviour
{
	private void OnClick()
	{
		GameEventManager.SendConnectCloseBut();
	}
}
