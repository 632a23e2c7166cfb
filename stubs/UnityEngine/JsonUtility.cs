// Plain stand-in for Unity's JsonUtility: public and [SerializeField] fields to and from JSON, through
// System.Text.Json.
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine {
	public static class JsonUtility {
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		static IEnumerable<FieldInfo> Fields(object obj) {
			foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) yield return f;
			}
		}

		/// <summary>
		/// Only the top level honours [SerializeField]; nested values follow System.Text.Json's own
		/// rules, which also write public properties, unlike Unity.
		/// </summary>
		public static string ToJson(object obj) {
			Dictionary<string, object> values = new Dictionary<string, object>();
			foreach (FieldInfo f in Fields(obj)) values[f.Name] = f.GetValue(obj);
			return JsonSerializer.Serialize(values, options);
		}

		public static T FromJson<T>(string json) where T : new() {
			T obj = new T();
			FromJsonOverwrite(json, obj);
			return obj;
		}

		public static void FromJsonOverwrite(string json, object obj) {
			using (JsonDocument doc = JsonDocument.Parse(json)) {
				foreach (FieldInfo f in Fields(obj)) {
					if (doc.RootElement.TryGetProperty(f.Name, out JsonElement v)) {
						f.SetValue(obj, v.Deserialize(f.FieldType, options));
					}
				}
			}
		}
	}
}
