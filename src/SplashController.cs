/*
 * Routes the splash events from GameEventManager into the inherited FXController animations,
 * subscribing on enable and unsubscribing on disable.
 */
using UnityEngine;

public class SplashController : FXController {
		
		void OnEnable() {
												GameEventManager.showSplash += ShowOne;  
												GameEventManager.showManySplashes += ShowMany;                
		}

		void OnDisable() {
												GameEventManager.showSplash -= ShowOne;  
												GameEventManager.showManySplashes -= ShowMany;
		}
	
}
