// Stand-in for UnityEngine.Object: names, null-on-destroy, Instantiate as a deep hierarchy copy, Destroy, Find.
#pragma warning disable SYSLIB0050
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";

		public string name { get => GetName (); set => SetName (value); }
		internal virtual string GetName () => objName;
		internal virtual void SetName (string n) => objName = n;

		static bool Dead (Object o) => ReferenceEquals (o, null) || o.destroyed;
		public static implicit operator bool (Object o) => !Dead (o);
		public static bool operator == (Object a, Object b) {
			bool an = Dead (a), bn = Dead (b);
			return an || bn ? an && bn : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => o is Object u ? this == u : o == null && Dead (this);
		public override int GetHashCode () => RuntimeHelpers.GetHashCode (this);
		public override string ToString () => name + " (" + GetType ().FullName + ")";

		public static void Destroy (Object obj) => Destroy (obj, 0f);
		public static void Destroy (Object obj, float t) {
			if (obj) Engine.destroys.Add ((obj, Time.time + t));
		}
		public static void DontDestroyOnLoad (Object target) {
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (!g) return;
			Transform root = g.transform;
			while (root.parentValue != null) root = root.parentValue;
			root.go.keep = true;
		}
		public static T FindObjectOfType<T> () where T : Object {
			foreach (GameObject g in Engine.Live (false))
				foreach (Component c in g.components)
					if (c is T t && !c.destroyed) return t;
			return null;
		}

		public static T Instantiate<T> (T original) where T : Object => (T)Clone (original, null, false, null, null);
		public static T Instantiate<T> (T original, Transform parent) where T : Object => (T)Clone (original, parent, false, null, null);
		public static T Instantiate<T> (T original, Transform parent, bool worldPositionStays) where T : Object =>
			(T)Clone (original, parent, worldPositionStays, null, null);
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object =>
			(T)Clone (original, null, true, position, rotation);
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
			(T)Clone (original, parent, true, position, rotation);

		static Object Clone (Object original, Transform parent, bool stays, Vector3? pos, Quaternion? rot) {
			if (!original) throw new ArgumentException ("The Object you want to instantiate is null.");
			var map = new Dictionary<object, object> (ReferenceEqualityComparer.Instance);
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) {
				Object o = (Object)New (original.GetType ());
				map[original] = o;
				CopyFields (original, o, map);
				o.name = original.name + "(Clone)";
				return o;
			}
			GameObject copy = CopyTree (src, null, map);
			foreach (var kv in new List<KeyValuePair<object, object>> (map))
				if (kv.Key is Component c) {
					CopyFields (c, kv.Value, map);
					if (c is Behaviour b) ((Behaviour)kv.Value).enabledValue = b.enabledValue;
				}
			copy.name = src.name + "(Clone)";
			if (parent != null) copy.transform.SetParent (parent, stays);
			else if (src.transform.parentValue != null) {
				copy.transform.position = src.transform.position;
				copy.transform.rotation = src.transform.rotation;
			}
			if (pos.HasValue) copy.transform.position = pos.Value;
			if (rot.HasValue) copy.transform.rotation = rot.Value;
			copy.SetActive (src.activeSelf);
			return (Object)map[original];
		}

		static GameObject CopyTree (GameObject src, Transform parent, Dictionary<object, object> map) {
			var g = new GameObject (src.name, src.transform.GetType () == typeof (Transform) ? Type.EmptyTypes : new[] { src.transform.GetType () });
			map[src] = g;
			map[src.transform] = g.transform;
			g.tagValue = src.tagValue;
			g.layer = src.layer;
			g.activeSelfValue = parent != null && src.activeSelfValue;
			Transform t = g.transform, s = src.transform;
			t.SetParent (parent, false);
			t.localPositionValue = s.localPositionValue;
			t.localRotationValue = s.localRotationValue;
			t.localScaleValue = s.localScaleValue;
			foreach (Component c in src.components)
				if (!(c is Transform) && !c.destroyed) map[c] = g.Attach (c.GetType ());
			foreach (Transform child in s.children)
				CopyTree (child.gameObject, t, map);
			return g;
		}

		internal static object New (Type t) {
			ConstructorInfo ci = t.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return ci != null ? ci.Invoke (null) : RuntimeHelpers.GetUninitializedObject (t);
		}

		static bool Builtin (Type t) => t.Assembly == typeof (Object).Assembly;

		static void CopyFields (object src, object dst, Dictionary<object, object> map) {
			for (Type t = src.GetType (); t != null && t != typeof (object) && t != typeof (Object) && t != typeof (Component)
				&& t != typeof (Behaviour) && t != typeof (MonoBehaviour) && t != typeof (Transform); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsNotSerialized) continue;
					if (!Builtin (t) && (f.IsInitOnly || !(f.IsPublic || f.IsDefined (typeof (SerializeField))) || !Serializable (f.FieldType))) continue;
					f.SetValue (dst, CopyValue (f.GetValue (src), map, Builtin (t)));
				}
		}

		/// <summary>
		/// A script's Dictionary field, or a List or array whose elements are Lists, passes this
		/// check: Dictionary is marked Serializable in .NET, and collection element types are
		/// checked one level at a time. Instantiate therefore copies such fields. Unity serializes
		/// neither dictionaries nor nested collections, so its clone keeps whatever the constructor
		/// and field initializers set.
		/// </summary>
		static bool Serializable (Type t) {
			if (t.IsValueType || t == typeof (string) || typeof (Object).IsAssignableFrom (t)) return true;
			if (t.IsArray) return t.GetArrayRank () == 1 && Serializable (t.GetElementType ());
			if (t.IsGenericType && t.GetGenericTypeDefinition () == typeof (List<>)) return Serializable (t.GetGenericArguments ()[0]);
			return t.IsClass && !t.IsAbstract && (t.IsSerializable || Builtin (t)) && !typeof (Delegate).IsAssignableFrom (t);
		}

		static object CopyValue (object v, Dictionary<object, object> map, bool all) {
			if (v == null || v is string || v.GetType ().IsValueType) return v;
			if (map.TryGetValue (v, out object done)) return done;
			if (v is Object) return v;
			Type t = v.GetType ();
			if (v is Delegate d) {
				Delegate r = null;
				foreach (Delegate e in d.GetInvocationList ())
					r = Delegate.Combine (r, e.Target is Object o && map.TryGetValue (o, out object to)
						? Delegate.CreateDelegate (t, to, e.Method) : e);
				return r;
			}
			if (v is Array a) {
				Array na = Array.CreateInstance (t.GetElementType (), a.Length);
				map[v] = na;
				for (int i = 0; i < a.Length; i++) na.SetValue (CopyValue (a.GetValue (i), map, all), i);
				return na;
			}
			if (t.IsGenericType && (v is IList || v is IDictionary)) {
				object n = Activator.CreateInstance (t);
				map[v] = n;
				if (v is IList l) foreach (object e in l) ((IList)n).Add (CopyValue (e, map, all));
				else foreach (DictionaryEntry e in (IDictionary)v) ((IDictionary)n)[CopyValue (e.Key, map, all)] = CopyValue (e.Value, map, all);
				return n;
			}
			bool system = (t.Namespace ?? "").StartsWith ("System");
			if (t.IsGenericType && system)
				try { return Activator.CreateInstance (t, v); } catch (Exception) { return v; }
			if (Builtin (t) || t.IsSerializable && !system) {
				object n = New (t);
				map[v] = n;
				CopyFields (v, n, map);
				return n;
			}
			return v;
		}
	}
}
