// Plain stand-in for the SimpleJSON-style JSON classes of the publisher's utilities (AMUtils): the parsing is
// handed to System.Text.Json. A missing key gives null.
using System.Globalization;
using System.Text.Json;

namespace AMUtils {
	public static class JSON {
		public static JSONNode Parse(string text) {
			using (JsonDocument doc = JsonDocument.Parse(text)) {
				return JSONNode.Wrap(doc.RootElement.Clone());
			}
		}
	}

	public class JSONNode {
		internal JsonElement element;

		internal static JSONNode Wrap(JsonElement e) {
			if (e.ValueKind == JsonValueKind.Null) return null;
			JSONNode node = e.ValueKind == JsonValueKind.Array ? new JSONArray() : new JSONNode();
			node.element = e;
			return node;
		}

		public JSONNode this[string key] {
			get { return element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out JsonElement v) ? Wrap(v) : null; }
		}

		string Value {
			get { return element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText(); }
		}

		double Number {
			get { return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0; }
		}

		public int AsInt {
			get { return (int)Number; }
		}

		public float AsFloat {
			get { return (float)Number; }
		}

		public bool AsBool {
			get { return bool.TryParse(Value, out bool b) && b; }
		}

		public JSONNode AsObject {
			get { return element.ValueKind == JsonValueKind.Object ? this : null; }
		}

		public JSONArray AsArray {
			get { return this as JSONArray; }
		}

		public static explicit operator string(JSONNode node) {
			return node == null ? null : node.Value;
		}

		// The node as JSON text.
		public override string ToString() {
			return element.GetRawText();
		}
	}

	public class JSONArray : JSONNode {
		public JSONArray() {
			element = JsonDocument.Parse("[]").RootElement;
		}
	}
}
