// Plain stand-in for Unity's Instantiate: clones a GameObject with its children and components, copying
// public and [SerializeField] fields, with references inside the original pointing at the clone's parts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	static class Cloner {
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		public static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation) {
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) {
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, new Dictionary<object, object>());
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject clone = Shell(source, map);
			clone.name = source.name + "(Clone)";
			foreach (var pair in map) {
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
				if (pair.Key is Transform t) {
					Transform ct = (Transform)pair.Value;
					ct.localPosition = t.localPosition;
					ct.localRotation = t.localRotation;
					ct.localScale = t.localScale;
				}
			}
			if (parent != null) {
				if (worldPositionStays) {
					clone.transform.localPosition = source.transform.position;
					clone.transform.localRotation = source.transform.rotation;
				}
				clone.transform.SetParent(parent, worldPositionStays);
			} else {
				clone.transform.localPosition = source.transform.position;
				clone.transform.localRotation = source.transform.rotation;
			}
			if (position.HasValue) clone.transform.position = position.Value;
			if (rotation.HasValue) clone.transform.rotation = rotation.Value;
			Wake(clone, map);
			return original is Component oc ? (Object)map[oc] : clone;
		}

		// Creates the objects and empty components first, inactive, so that references can be mapped.
		static GameObject Shell(GameObject source, Dictionary<object, object> map) {
			GameObject go = new GameObject(source.name);
			go.active = false;
			go.tag = source.tag;
			go.layer = source.layer;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components) {
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.owner = go;
				if (c is Behaviour b) ((Behaviour)copy).isEnabled = b.isEnabled;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) {
				GameObject childCopy = Shell(child.owner, map);
				childCopy.transform.parentTransform = go.transform;
				go.transform.children.Add(childCopy.transform);
			}
			return go;
		}

		static void Wake(GameObject clone, Dictionary<object, object> map) {
			foreach (var pair in map) {
				if (pair.Key is GameObject src) ((GameObject)pair.Value).active = src.active;
			}
			if (clone.activeInHierarchy) Engine.ActiveChanged(clone, false);
		}

		static bool Serialized(FieldInfo f, Type declaring) {
			if (f.IsStatic || f.IsInitOnly && f.DeclaringType.Assembly != typeof(Object).Assembly) return false;
			if (declaring.Assembly == typeof(Object).Assembly) return true;
			return f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map) {
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(Flags)) {
					if (!Serialized(f, t)) continue;
					if (f.FieldType.IsSubclassOf(typeof(Delegate))) continue;
					f.SetValue(to, Copy(f.GetValue(from), map));
				}
			}
		}

		static object Copy(object value, Dictionary<object, object> map) {
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
			Type type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || value is string) return value;
			if (value is Array array) {
				Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in list) copy.Add(Copy(item, map));
				return copy;
			}
			if (type.IsValueType) return value;
			// Every instance field of a serializable class is copied here, private and
			// NonSerialized ones too, and a null value stays null; Unity copies only the
			// serialized fields and gives a null field of such a class a new instance.
			if (type.IsSerializable && !(value is Delegate)) {
				object copy = Activator.CreateInstance(type, true);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					f.SetValue(copy, Copy(f.GetValue(value), map));
				}
				return copy;
			}
			// Any other reference, of a type that is not marked serializable, is shared by the
			// original and the clone here; Unity copies no such field, so the clone keeps what its
			// own initializer set.
			return value;
		}
	}
}
