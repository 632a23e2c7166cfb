// Plain stand-in for the JSONObject library class the leaderboard code parses answers with; the parsing
// is handed to System.Text.Json. The depth and flag arguments are taken and not used.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject {
	readonly JsonElement value;

	// The string's text when the value is a string, else null.
	public string str;
	// The values of an object (in their order) or the items of an array; empty for anything else.
	public List<JSONObject> list = new List<JSONObject>();

	JSONObject(JsonElement value) {
		this.value = value;
		if (value.ValueKind == JsonValueKind.String) str = value.GetString();
		if (value.ValueKind == JsonValueKind.Object) {
			foreach (JsonProperty p in value.EnumerateObject()) list.Add(new JSONObject(p.Value));
		}
		if (value.ValueKind == JsonValueKind.Array) {
			foreach (JsonElement e in value.EnumerateArray()) list.Add(new JSONObject(e));
		}
	}

	public JSONObject(string text, int depth, bool keepDeeper, bool strict) : this(Parse(text)) {
	}

	static JsonElement Parse(string text) {
		using (JsonDocument doc = JsonDocument.Parse(text)) {
			return doc.RootElement.Clone();
		}
	}

	public static JSONObject Create(string text, int depth, bool keepDeeper, bool strict) {
		return new JSONObject(text, depth, keepDeeper, strict);
	}

	public bool HasField(string name) {
		return value.ValueKind == JsonValueKind.Object && value.TryGetProperty(name, out _);
	}

	public JSONObject GetField(string name) {
		return HasField(name) ? new JSONObject(value.GetProperty(name)) : null;
	}

	public override string ToString() {
		return value.GetRawText();
	}
}
