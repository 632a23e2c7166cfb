/*
 * Keeps its label in step with the lobby mode: Words.choose_game at start, on a choose-bar click
 * or when the create panel closes, and Words.create_game on a create-bar click.
 */
using UnityEngine;

public class ChooseGameText : MonoBehaviour
{
	private void Start()
	{
		GetComponent<UILabel>().text = Words.choose_game;
	}

	private void OnEnable()
	{
		// Subscribed only while enabled, so events raised while inactive leave the text unchanged.
		GameEventManager.createBarClick += new GameEventManager.Alert(CreateGame);
		GameEventManager.chooseBarClick += new GameEventManager.Alert(ChooseGame);
		GameEventManager.sendCloseCreateBut += new GameEventManager.Alert(ChooseGame);
	}

	private void OnDisable()
	{
		GameEventManager.createBarClick -= new GameEventManager.Alert(CreateGame);
		GameEventManager.chooseBarClick -= new GameEventManager.Alert(ChooseGame);
		GameEventManager.sendCloseCreateBut -= new GameEventManager.Alert(ChooseGame);
	}

	private void CreateGame()
	{
		GetComponent<UILabel>().text = Words.create_game;
	}

	private void ChooseGame()
	{
		GetComponent<UILabel>().text = Words.choose_game;
	}
}
