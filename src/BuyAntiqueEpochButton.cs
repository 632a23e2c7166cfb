/*
 * Hides its own game object each time it is enabled.
 */
using UnityEngine;

public class BuyAntiqueEpochButton : MonoBehaviour {

    private bool isLock = false ;

    void OnEnable()
    {
        isLock = false ;
        gameObject.SetActive(isLock);
    }
}
