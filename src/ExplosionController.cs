/*
 * Routes the explosion events from GameEventManager into the inherited FXController animations,
 * subscribing on enable and unsubscribing on disable.
 */
using UnityEngine;

public class ExplosionController : FXController{
		
		
						
		void OnEnable() {
												GameEventManager.showExplosion += ShowOne;  
												GameEventManager.showManyExplosions += ShowMany;
		}

		void OnDisable() {
												GameEventManager.showExplosion -= ShowOne;  
												GameEventManager.showManyExplosions -= ShowMany;
		}

}
