// Plain stand-in for Unity's Object, Component, Behaviour and MonoBehaviour: lifecycle run by Engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		internal bool destroyPending;
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public override string ToString() {
			return name + " (" + GetType().Name + ")";
		}

		public static bool operator ==(Object a, Object b) {
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object o) {
			return o != null;
		}

		public override bool Equals(object other) {
			return other is Object o ? this == o : (other == null && destroyed);
		}

		public override int GetHashCode() {
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		/// <summary>
		/// Gives the runtime identity hash, which two live objects can share, while Unity's
		/// instance ID differs for each loaded object.
		/// </summary>
		public int GetInstanceID() {
			return GetHashCode();
		}

		public static Object Instantiate(Object original) {
			return Cloner.Clone(original, null, false, null, null);
		}

		public static T Instantiate<T>(T original) where T : Object {
			return (T)Cloner.Clone(original, null, false, null, null);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object {
			return (T)Cloner.Clone(original, parent, false, null, null);
		}

		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object {
			return (T)Cloner.Clone(original, parent, worldPositionStays, null, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			return (T)Cloner.Clone(original, null, false, position, rotation);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object {
			return (T)Cloner.Clone(original, parent, false, position, rotation);
		}

		public static void Destroy(Object o) {
			Destroy(o, 0f);
		}

		public static void Destroy(Object o, float t) {
			if (o == null) return;
			Engine.QueueDestroy(o, t);
		}

		public static void DestroyObject(Object o) {
			Destroy(o);
		}

		public static void DestroyObject(Object o, float t) {
			Destroy(o, t);
		}

		public static void DestroyImmediate(Object o) {
			if (o == null) return;
			Engine.DestroyNow(o);
		}

		public static void DontDestroyOnLoad(Object o) {
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type) {
			foreach (GameObject go in Engine.Live()) {
				if (!go.activeInHierarchy) continue;
				Component c = go.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object {
			return (T)FindObjectOfType(typeof(T));
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.Live()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					if (c is T t && !c.destroyed) found.Add(t);
				}
			}
			return found.ToArray();
		}
	}

	public class Component : Object {
		internal GameObject owner;

		public GameObject gameObject {
			get { return owner; }
		}

		public Transform transform {
			get { return owner.transform; }
		}

		public override string name {
			get { return owner.name; }
			set { owner.name = value; }
		}

		public string tag {
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public T GetComponent<T>() {
			return owner.GetComponent<T>();
		}

		public Component GetComponent(Type type) {
			return owner.GetComponent(type);
		}

		public T GetComponentInChildren<T>() {
			return owner.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			return owner.GetComponentsInChildren<T>(includeInactive);
		}

		public T GetComponentInParent<T>() {
			return owner.GetComponentInParent<T>();
		}

		public void SendMessage(string methodName, object value = null) {
			owner.SendMessage(methodName, value);
		}

		public bool CompareTag(string t) {
			return owner.tag == t;
		}
	}

	public class Behaviour : Component {
		internal bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				Engine.EnabledChanged(this);
			}
		}

		public bool isActiveAndEnabled {
			get { return isEnabled && owner.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;
		internal bool enabledCalled;

		public Coroutine StartCoroutine(IEnumerator routine) {
			return Engine.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName) {
			return StartCoroutine((IEnumerator)Messages.Call(this, methodName, new object[0]));
		}

		public void StopCoroutine(Coroutine routine) {
			if (routine != null) routine.stopped = true;
		}

		public void StopCoroutine(IEnumerator routine) {
			Engine.StopCoroutine(this, routine);
		}

		public void StopAllCoroutines() {
			Engine.StopCoroutines(this);
		}

		public void Invoke(string methodName, float time) {
			StartCoroutine(InvokeLater(methodName, time));
		}

		IEnumerator InvokeLater(string methodName, float time) {
			yield return new WaitForSeconds(time);
			Messages.Call(this, methodName, new object[0]);
		}

		/// <summary>
		/// Stops every coroutine of this behaviour, including those not started by Invoke, while
		/// Unity's CancelInvoke cancels only pending Invoke calls.
		/// </summary>
		public void CancelInvoke() {
			StopAllCoroutines();
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class ScriptableObject : Object {
		/// <summary>
		/// Builds the object with new T() and runs no Awake or OnEnable, while Unity's
		/// CreateInstance calls both on the new instance.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject, new() {
			return new T();
		}
	}
}
