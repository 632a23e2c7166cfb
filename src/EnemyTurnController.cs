/*
 * Shows backEnemyTurn when GameEventManager raises the enemy move event and hides it on the player
 * move event, listening only while enabled.
 */
using UnityEngine;

public class EnemyTurnController : MonoBehaviour {
				
	public GameObject backEnemyTurn;
	
	void OnEnable() {
		GameEventManager.enemyMoveEvent += Show;
		GameEventManager.playerMoveEvent += Hide;
	}
	
	void OnDisable() {
		GameEventManager.enemyMoveEvent -= Show;
		GameEventManager.playerMoveEvent -= Hide;
	}

	//***************Private***************
	
	private void Show(){
		backEnemyTurn.SetActive(true);
	}
	
	private void Hide(){
		backEnemyTurn.SetActive(false);
	}
}
