// Stands in for the game's art under Resources (not in the repository): blank placeholders that
// Resources.Load serves by name, registered as soon as the stand-ins are loaded.
using System.Runtime.CompilerServices;
using UnityEngine;

static class ResourcesArt {
#pragma warning disable CA2255 // registering when the stand-ins load is the point here
	[ModuleInitializer]
#pragma warning restore CA2255
	internal static void Register() {
		// The ghost ship of the Medieval sinking: a root holding the named model with its Renderer.
		Resources.served["Holland"] = () => {
			GameObject prefab = new GameObject("Holland");
			new GameObject("FlyingDutchmanEasy_PirateofCarribean", typeof(MeshRenderer)).transform.SetParent(prefab.transform, false);
			// A prefab is an asset, not a scene object: this one goes at the end of the frame, after
			// the caller has cloned it.
			Object.Destroy(prefab);
			return prefab;
		};
		// The player of the PUN demo, tagged as the camera looks for it.
		Resources.served["Player"] = () => {
			GameObject prefab = new GameObject("Player");
			prefab.tag = "Player";
			Object.Destroy(prefab);
			return prefab;
		};
	}
}
