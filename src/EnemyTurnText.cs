/*
 * Fills this object's UILabel with Words.enemy_move once at start.
 */
using UnityEngine;

public class EnemyTurnText : MonoBehaviour {

	void Start () {
		GetComponent<UILabel>().text = Words.enemy_move;
	}
}
