// Plain stand-in for Unity's PlayerPrefs: values kept in a JSON file in the data folder, written by Save()
// and at the end of a run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class PlayerPrefs {
		static Dictionary<string, object> values;

		static PlayerPrefs() {
			AppDomain.CurrentDomain.ProcessExit += (s, e) => Save();
		}

		static string FilePath {
			get { return Path.Combine(EngineHost.dataPath, "playerprefs.json"); }
		}

		static Dictionary<string, object> Values {
			get {
				if (values == null) Load();
				return values;
			}
		}

		static void Load() {
			values = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FilePath))) {
				foreach (JsonProperty p in doc.RootElement.EnumerateObject()) {
					JsonElement v = p.Value;
					string type = v.GetProperty("type").GetString();
					JsonElement value = v.GetProperty("value");
					if (type == "int") values[p.Name] = value.GetInt32();
					else if (type == "float") values[p.Name] = value.GetSingle();
					else values[p.Name] = value.GetString();
				}
			}
		}

		public static void Save() {
			if (values == null) return;
			Dictionary<string, object> file = new Dictionary<string, object>();
			foreach (var pair in values) {
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				file[pair.Key] = new Dictionary<string, object> { { "type", type }, { "value", pair.Value } };
			}
			Directory.CreateDirectory(EngineHost.dataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(file));
		}

		public static int GetInt(string key) {
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue) {
			return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static float GetFloat(string key) {
			return GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue) {
			return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		}

		public static string GetString(string key) {
			return GetString(key, string.Empty);
		}

		public static string GetString(string key, string defaultValue) {
			return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Values[key] = value;
		}

		public static void SetFloat(string key, float value) {
			Values[key] = value;
		}

		public static void SetString(string key, string value) {
			Values[key] = value;
		}

		public static bool HasKey(string key) {
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key) {
			Values.Remove(key);
		}

		public static void DeleteAll() {
			Values.Clear();
		}
	}
}
