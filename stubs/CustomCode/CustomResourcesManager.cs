// Plain stand-in for the publisher SDK's CustomCode plugin: asked first, it initialises on the next frame
// and then calls back everyone who waited; asked once initialised, it calls back at once.
using System;
using UnityEngine;

namespace CustomCode {
	public static class CustomResourcesManager {
		static Plugin plugin;
		static Action waiting;

		public static void isInitPlugin(Action onInit) {
			if (plugin != null && plugin.initialised) {
				onInit();
				return;
			}
			if (plugin == null) {
				// A new run of the engine: nobody from an earlier one is waiting any more.
				waiting = null;
				GameObject go = new GameObject("CustomResourcesManager");
				UnityEngine.Object.DontDestroyOnLoad(go);
				plugin = go.AddComponent<Plugin>();
			}
			waiting += onInit;
		}

		class Plugin : MonoBehaviour {
			public bool initialised;

			void Start() {
				initialised = true;
				Action callbacks = waiting;
				waiting = null;
				if (callbacks != null) callbacks();
			}
		}
	}
}
