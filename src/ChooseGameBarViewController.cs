/*
 * Shows the back button when the start-game menu button is clicked or the create panel closes, and
 * hides it when the create bar is clicked. It listens to GameEventManager events only while
 * enabled.
 */
using UnityEngine;

public class ChooseGameBarViewController : MonoBehaviour
{
	public UIWidget button;

	public GameObject backButton;

	private void OnEnable()
	{
		GameEventManager.startGameMenuButClick += new GameEventManager.Alert(Show);
		GameEventManager.createBarClick += new GameEventManager.Alert(Hide);
		GameEventManager.sendCloseCreateBut += new GameEventManager.Alert(Show);
	}

	private void OnDisable()
	{
		GameEventManager.startGameMenuButClick -= new GameEventManager.Alert(Show);
		GameEventManager.createBarClick -= new GameEventManager.Alert(Hide);
		GameEventManager.sendCloseCreateBut -= new GameEventManager.Alert(Show);
	}

	private void Show()
	{
		backButton.SetActive(true);
	}

	private void Hide()
	{
		backButton.SetActive(false);
	}
}
