// Plain stand-in for Unity's GameObject: name, tag, active state and components.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool keepOnLoad;
		Transform ownTransform;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			ownTransform = new Transform();
			ownTransform.owner = this;
			components.Add(ownTransform);
			Engine.Register(this);
		}

		public GameObject(string name, params Type[] types) : this(name) {
			foreach (Type t in types) AddComponent(t);
		}

		public Transform transform {
			get { return ownTransform; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get {
				for (Transform t = ownTransform; t != null; t = t.parentTransform) {
					if (!t.owner.active) return false;
				}
				return !destroyed;
			}
		}

		public void SetActive(bool value) {
			if (active == value) return;
			bool wasActive = activeInHierarchy;
			active = value;
			Engine.ActiveChanged(this, wasActive);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T t && !c.destroyed) return t;
			}
			return default(T);
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			}
			return null;
		}

		public T[] GetComponents<T>() {
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T t && !c.destroyed) found.Add(t);
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() {
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> found) {
			if (!includeInactive && !go.activeInHierarchy) return;
			found.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform.children) Collect(child.owner, includeInactive, found);
		}

		public T GetComponentInParent<T>() {
			for (Transform t = ownTransform; t != null; t = t.parentTransform) {
				T c = t.owner.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour && !c.destroyed) Messages.Send(c, methodName, value);
			}
		}

		public void BroadcastMessage(string methodName, object value = null) {
			SendMessage(methodName, value);
			foreach (Transform child in ownTransform.children.ToArray()) child.owner.BroadcastMessage(methodName, value);
		}

		/// <summary>
		/// This only compares strings; Unity reports an error for a tag that is not defined in the
		/// project.
		/// </summary>
		public bool CompareTag(string t) {
			return tag == t;
		}

		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.Live()) {
				if (!go.activeInHierarchy) continue;
				if (name.Contains("/")) {
					string path = name.TrimStart('/');
					string first = path.Split('/')[0];
					bool rootOnly = name.StartsWith("/");
					if ((!rootOnly || go.transform.parentTransform == null) && go.name == first) {
						Transform found = path == first ? go.transform : go.transform.Find(path.Substring(first.Length + 1));
						if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
					}
				} else if (go.name == name) {
					return go;
				}
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (GameObject go in Engine.Live()) {
				if (go.activeInHierarchy && go.tag == tag) return go;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag) {
			return FindGameObjectWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.Live()) {
				if (go.activeInHierarchy && go.tag == tag) found.Add(go);
			}
			return found.ToArray();
		}
	}
}
