// Stand-in for UnityEngine.PlayerPrefs: typed keys kept in playerprefs.json under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;

namespace UnityEngine
{
	public class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static string File => Path.Combine (Application.persistentDataPath, "playerprefs.json");

		internal static void Load () {
			prefs = new Dictionary<string, object> ();
			if (!System.IO.File.Exists (File)) return;
			foreach (var kv in JsonNode.Parse (System.IO.File.ReadAllText (File)).AsObject ()) {
				JsonObject v = kv.Value.AsObject ();
				prefs[kv.Key] = v.ContainsKey ("i") ? (int)v["i"] : v.ContainsKey ("f") ? (float)v["f"] : (object)(string)v["s"];
			}
		}

		static Dictionary<string, object> Prefs {
			get {
				if (prefs == null) Load ();
				return prefs;
			}
		}

		static T Get<T> (string key, T defaultValue) => Prefs.TryGetValue (key, out object v) && v is T t ? t : defaultValue;
		static void Set (string key, object value) {
			Prefs[key] = value;
			// Every Set rewrites the whole file at once. Unity keeps changes in memory and writes
			// them to disk on quit or when Save is called.
			Save ();
		}

		public static int GetInt (string key) => Get (key, 0);
		public static int GetInt (string key, int defaultValue) => Get (key, defaultValue);
		public static float GetFloat (string key) => Get (key, 0f);
		public static float GetFloat (string key, float defaultValue) => Get (key, defaultValue);
		public static string GetString (string key) => Get (key, "");
		public static string GetString (string key, string defaultValue) => Get (key, defaultValue);
		public static void SetInt (string key, int value) => Set (key, value);
		public static void SetFloat (string key, float value) => Set (key, value);
		public static void SetString (string key, string value) => Set (key, value ?? "");
		public static bool HasKey (string key) => Prefs.ContainsKey (key);
		public static void DeleteAll () {
			Prefs.Clear ();
			Save ();
		}
		public static void Save () {
			var o = new JsonObject ();
			foreach (var kv in Prefs)
				o[kv.Key] = kv.Value is int i ? new JsonObject { ["i"] = i } : kv.Value is float f ? new JsonObject { ["f"] = f } : new JsonObject { ["s"] = (string)kv.Value };
			System.IO.File.WriteAllText (File, o.ToJsonString ());
		}
	}
}
