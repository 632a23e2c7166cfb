/*
 * On click, forwards the intelligence button event through GameEventManager.
 */
using UnityEngine;

public class IntelligenceButClick : MonoBehaviour {
    void OnClick() {
        GameEventManager.SendIntelligenceButClick();
    }
}
