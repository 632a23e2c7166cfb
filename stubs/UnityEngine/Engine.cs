// Plain stand-in for Unity's player loop: lifecycle messages in Unity's order, coroutines, destruction at
// the end of the frame, scene loads through the host's builders, rigid bodies and 2D trigger overlaps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	static class Engine {
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object target, float time)> destroyQueue = new List<(Object, float)>();
		internal static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		internal static string activeScene = string.Empty;
		internal static string pendingScene;
		static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		public static void Register(GameObject go) {
			objects.Add(go);
		}

		public static IEnumerable<GameObject> Live() {
			return objects.Where(o => !o.destroyed).ToArray();
		}

		// ---- lifecycle ----

		public static void ComponentAdded(Component c) {
			if (c is MonoBehaviour mb && c.owner.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb) {
			if (mb.destroyed) return;
			if (!mb.awoken) {
				mb.awoken = true;
				Messages.Send(mb, "Awake", null);
			}
			if (mb.isEnabled && !mb.enabledCalled && !mb.destroyed && mb.owner.activeInHierarchy) {
				mb.enabledCalled = true;
				Messages.Send(mb, "OnEnable", null);
			}
		}

		static void Sleep(MonoBehaviour mb) {
			if (!mb.enabledCalled) return;
			mb.enabledCalled = false;
			Messages.Send(mb, "OnDisable", null);
		}

		public static void EnabledChanged(Behaviour b) {
			if (!(b is MonoBehaviour mb) || !b.owner.activeInHierarchy) return;
			if (b.isEnabled) Wake(mb); else Sleep(mb);
		}

		public static void ActiveChanged(GameObject go, bool wasActive) {
			bool now = go.activeInHierarchy;
			if (now == wasActive) return;
			foreach (GameObject o in Subtree(go)) {
				foreach (Component c in o.components.ToArray()) {
					if (!(c is MonoBehaviour mb)) continue;
					if (now && o.activeInHierarchy) Wake(mb);
					else if (!now) Sleep(mb);
				}
				if (!now) {
					foreach (Coroutine co in coroutines) {
						if (co.owner.owner == o) co.stopped = true;
					}
				}
			}
		}

		static List<GameObject> Subtree(GameObject go) {
			List<GameObject> all = new List<GameObject> { go };
			for (int i = 0; i < all.Count; i++) {
				foreach (Transform child in all[i].transform.children) all.Add(child.owner);
			}
			return all;
		}

		// ---- destruction ----

		public static void QueueDestroy(Object o, float delay) {
			if (o.destroyPending) return;
			if (delay <= 0f) o.destroyPending = true;
			destroyQueue.Add((o, Time.time + delay));
		}

		public static void DestroyNow(Object o) {
			if (o.destroyed) return;
			if (o is GameObject go) {
				List<GameObject> tree = Subtree(go);
				foreach (GameObject g in tree) {
					foreach (Component c in g.components.ToArray()) {
						if (c is MonoBehaviour mb && g.activeInHierarchy) Sleep(mb);
					}
				}
				foreach (GameObject g in tree) {
					foreach (Component c in g.components.ToArray()) {
						if (c is MonoBehaviour mb && mb.awoken) Messages.Send(mb, "OnDestroy", null);
						c.destroyed = true;
					}
				}
				Transform parent = go.transform.parentTransform;
				if (parent != null) parent.children.Remove(go.transform);
				foreach (GameObject g in tree) {
					g.destroyed = true;
					objects.Remove(g);
				}
			} else if (o is Component c) {
				if (c is Transform) return;
				if (c is MonoBehaviour mb) {
					if (c.owner.activeInHierarchy) Sleep(mb);
					if (mb.awoken) Messages.Send(mb, "OnDestroy", null);
				}
				c.destroyed = true;
				c.owner.components.Remove(c);
			} else {
				o.destroyed = true;
			}
			foreach (Coroutine co in coroutines) {
				if (co.owner.destroyed) co.stopped = true;
			}
		}

		static void FlushDestroyQueue() {
			foreach (var entry in destroyQueue.ToArray()) {
				if (entry.time > Time.time && !entry.target.destroyPending) continue;
				destroyQueue.Remove(entry);
				DestroyNow(entry.target);
			}
		}

		// ---- coroutines ----

		public static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine co = new Coroutine(owner, routine);
			if (!owner.owner.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				co.finished = true;
				return co;
			}
			coroutines.Add(co);
			co.Step();
			return co;
		}

		public static void StopCoroutine(MonoBehaviour owner, IEnumerator routine) {
			foreach (Coroutine co in coroutines) {
				if (co.owner == owner && co.routine == routine) co.stopped = true;
			}
		}

		public static void StopCoroutines(MonoBehaviour owner) {
			foreach (Coroutine co in coroutines) {
				if (co.owner == owner) co.stopped = true;
			}
		}

		static void RunCoroutines(Coroutine.Phase phase) {
			foreach (Coroutine co in coroutines.ToArray()) {
				if (co.Done || co.lastStepFrame == Time.frameCount && phase != Coroutine.Phase.EndOfFrame) continue;
				if (co.Ready(phase)) co.Step();
			}
			coroutines.RemoveAll(c => c.Done);
		}

		// ---- the frame ----

		static IEnumerable<MonoBehaviour> Behaviours() {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) {
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					if (c is MonoBehaviour mb && mb.isEnabled && !mb.destroyed) list.Add(mb);
				}
			}
			return list;
		}

		static void Each(string message) {
			foreach (MonoBehaviour mb in Behaviours()) {
				if (mb.destroyed || !mb.isEnabled || !mb.owner.activeInHierarchy) continue;
				if (mb.started) Messages.Call(mb, message, new object[0]);
			}
		}

		public static void Frame() {
			Time.Advance();
			Input.BeginFrame();
			foreach (MonoBehaviour mb in Behaviours()) {
				if (mb.started || mb.destroyed || !mb.isEnabled || !mb.owner.activeInHierarchy) continue;
				mb.started = true;
				Messages.Send(mb, "Start", null);
			}
			// FixedUpdate, rigid bodies, triggers and their coroutines run exactly once per frame
			// on the frame's deltaTime, unlike Unity, which runs them zero or more times a frame
			// on its fixed timestep.
			Each("FixedUpdate");
			Bodies();
			Triggers();
			RunCoroutines(Coroutine.Phase.FixedUpdate);
			Each("Update");
			RunCoroutines(Coroutine.Phase.Update);
			Each("LateUpdate");
			RunCoroutines(Coroutine.Phase.EndOfFrame);
			FlushDestroyQueue();
			Input.EndFrame();
			if (pendingScene != null) LoadPendingScene();
		}

		// ---- scenes ----

		internal static void LoadPendingScene() {
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject go in objects.ToArray()) {
				if (go.destroyed || go.transform.parentTransform != null || go.keepOnLoad) continue;
				DestroyNow(go);
			}
			destroyQueue.RemoveAll(e => e.target.destroyed);
			activeScene = name;
			if (sceneBuilders.TryGetValue(name, out Action build)) build();
			else Debug.LogError("Scene '" + name + "' couldn't be loaded: the host registered no builder for it.");
		}

		// ---- rigid bodies ----

		static void Bodies() {
			foreach (GameObject go in objects.ToArray()) {
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Rigidbody body in go.GetComponents<Rigidbody>()) body.Step(Time.deltaTime);
			}
		}

		// ---- 2D triggers ----

		static void Triggers() {
			// Any overlap of enabled boxes on two different objects counts here, with no check for
			// a trigger collider or a Rigidbody2D and no OnTriggerStay2D, unlike Unity, which
			// needs both in the pair and also sends Stay while they touch.
			List<BoxCollider2D> boxes = new List<BoxCollider2D>();
			foreach (GameObject go in objects.ToArray()) {
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					if (c is BoxCollider2D b && b.isEnabled) boxes.Add(b);
				}
			}
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					if (boxes[i].owner == boxes[j].owner) continue;
					if (boxes[i].WorldRect().Overlaps(boxes[j].WorldRect())) now.Add((boxes[i], boxes[j]));
				}
			}
			foreach (var pair in now) {
				if (touching.Contains(pair)) continue;
				pair.Item1.owner.SendMessage("OnTriggerEnter2D", pair.Item2);
				pair.Item2.owner.SendMessage("OnTriggerEnter2D", pair.Item1);
			}
			foreach (var pair in touching) {
				if (now.Contains(pair)) continue;
				if (!pair.Item1.destroyed) pair.Item1.owner.SendMessage("OnTriggerExit2D", pair.Item2);
				if (!pair.Item2.destroyed) pair.Item2.owner.SendMessage("OnTriggerExit2D", pair.Item1);
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		// ---- reset between runs ----

		public static void Reset() {
			foreach (GameObject go in objects.ToArray()) {
				if (go.destroyed || go.transform.parentTransform != null) continue;
				try {
					DestroyNow(go);
				} catch (Exception e) {
					Debug.LogException(e);
				}
			}
			foreach (GameObject go in objects.ToArray()) {
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			touching.Clear();
			sceneBuilders.Clear();
			activeScene = string.Empty;
			pendingScene = null;
			Time.Reset();
			Input.EndFrame();
		}
	}
}
