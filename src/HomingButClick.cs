/*
 * On click, forwards the homing button event through GameEventManager.
 */
using UnityEngine;

public class HomingButClick : MonoBehaviour {
    void OnClick() {
        GameEventManager.SendHomingButClick();
    }
}
