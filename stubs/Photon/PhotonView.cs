// Plain stand-in for PUN classic's PhotonView: RPCs go to the other players' view of the same id, where
// the [PunRPC] method of that name runs on one of the view object's scripts.
using System;
using System.Reflection;
using UnityEngine;

public class PhotonView : MonoBehaviour {
	public int viewID;

	public void RPC(string methodName, PhotonTargets target, params object[] parameters) {
		PhotonNetwork.SendRpc(viewID, methodName, parameters);
	}

	internal void Receive(string method, object[] args) {
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		foreach (MonoBehaviour mb in gameObject.GetComponents<MonoBehaviour>()) {
			for (Type t = mb.GetType(); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod(method, Flags);
				if (m == null || !m.IsDefined(typeof(PunRPC), false)) continue;
				try {
					m.Invoke(mb, args);
				} catch (TargetInvocationException e) {
					// As Unity does with a script's exception: logged, and the frame goes on.
					Debug.LogException(e.InnerException);
				}
				return;
			}
		}
		Debug.LogError("PhotonView " + viewID + " has no [PunRPC] method " + method);
	}
}
