// Stand-in for the SimpleJSON plug-in: a JSON tree (JSONObject, JSONArray, JSONData) read with System.Text.Json.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON {
	public static class JSON {
		public static JSONNode Parse(string aJSON) {
			// Malformed text makes System.Text.Json throw here, where SimpleJSON's own parser
			// accepts looser input.
			using (JsonDocument doc = JsonDocument.Parse(aJSON)) {
				return JSONNode.From(doc.RootElement);
			}
		}
	}

	public abstract class JSONNode {
		/// <summary>
		/// A node with no children gives a lazy placeholder for any key or index, while
		/// SimpleJSON's base indexers give null.
		/// </summary>
		public virtual JSONNode this[string aKey] {
			get { return new JSONLazyCreator(); }
		}

		public virtual JSONNode this[int aIndex] {
			get { return new JSONLazyCreator(); }
		}

		public virtual string Value {
			get { return ""; }
		}

		public int AsInt {
			get {
				double v;
				return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? (int)v : 0;
			}
		}

		public static implicit operator string(JSONNode d) {
			return d is null || d is JSONLazyCreator || d is JSONData { IsNull: true } ? null : d.Value;
		}

		public static implicit operator int(JSONNode d) {
			return d is null ? 0 : d.AsInt;
		}

		internal static JSONNode From(JsonElement e) {
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				JSONObject o = new JSONObject();
				foreach (JsonProperty p in e.EnumerateObject()) o.items.Add(new KeyValuePair<string, JSONNode>(p.Name, From(p.Value)));
				return o;
			case JsonValueKind.Array:
				JSONArray a = new JSONArray();
				foreach (JsonElement item in e.EnumerateArray()) a.items.Add(From(item));
				return a;
			case JsonValueKind.String:
				return new JSONData(e.GetString(), true);
			default:
				return new JSONData(e.GetRawText(), false);
			}
		}

		internal static string Quote(string s) {
			return JsonSerializer.Serialize(s);
		}
	}

	public class JSONObject : JSONNode {
		internal readonly List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

		public override JSONNode this[string aKey] {
			get {
				int i = items.FindLastIndex(p => p.Key == aKey);
				return i < 0 ? new JSONLazyCreator() : items[i].Value;
			}
		}

		public override JSONNode this[int aIndex] {
			get { return aIndex >= 0 && aIndex < items.Count ? items[aIndex].Value : new JSONLazyCreator(); }
		}

		public override string ToString() {
			return "{" + string.Join(",", items.Select(p => Quote(p.Key) + ":" + p.Value.ToString())) + "}";
		}
	}

	public class JSONArray : JSONNode {
		internal readonly List<JSONNode> items = new List<JSONNode>();

		public override JSONNode this[int aIndex] {
			get { return aIndex >= 0 && aIndex < items.Count ? items[aIndex] : new JSONLazyCreator(); }
		}

		public override string ToString() {
			return "[" + string.Join(",", items) + "]";
		}
	}

	public class JSONData : JSONNode {
		readonly string data;
		readonly bool isString;

		internal JSONData(string data, bool isString) {
			this.data = data;
			this.isString = isString;
		}

		internal bool IsNull {
			get { return !isString && data == "null"; }
		}

		public override string Value {
			get { return data; }
		}

		public override string ToString() {
			return isString ? Quote(data) : data;
		}
	}

	public class JSONLazyCreator : JSONNode {
		public override string ToString() {
			return "";
		}
	}
}
