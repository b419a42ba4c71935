// Stand-in for UnityEngine.GameObject: components, activation, tags, Find and message delivery.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfValue = true, keep;
		internal string tagValue = "Untagged";
		/// <summary>
		/// Any int is kept here; Unity accepts only layers 0 to 31.
		/// </summary>
		public int layer;
		public Transform transform { get; internal set; }

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name) {
			this.name = name;
			transform = (Transform)Attach (typeof (Transform));
			Engine.roots.Add (this);
		}
		public GameObject (string name, params Type[] components) : this (name) {
			foreach (Type t in components) AddComponent (t);
		}

		public GameObject gameObject => this;
		/// <summary>
		/// Any string is taken as a tag here, whereas Unity throws when the tag is not defined in
		/// the project.
		/// </summary>
		public string tag { get => tagValue; set => tagValue = value; }
		public bool CompareTag (string t) => tagValue == t;
		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy => !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) {
			if (value == activeSelfValue || destroyed) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was != activeInHierarchy) {
				if (value) Engine.Activate (this);
				else Engine.Deactivate (this);
			}
		}

		internal Component Attach (Type t) {
			var c = (Component)RuntimeHelpers.GetUninitializedObject (t);
			c.go = this;
			t.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke (c, null);
			components.Add (c);
			if (c is MonoBehaviour m) Engine.behaviours.Add (m);
			else if (!(c is Transform)) Engine.builtins.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));
		public Component AddComponent (Type t) {
			if (typeof (Transform).IsAssignableFrom (t)) return ReplaceTransform (t);
			foreach (RequireComponent r in t.GetCustomAttributes (typeof (RequireComponent), true))
				foreach (Type need in r.types)
					if (GetComponent (need) == null) AddComponent (need);
			Component c = Attach (t);
			if (c is MonoBehaviour m && activeInHierarchy) Engine.Wake (m);
			return c;
		}

		Transform ReplaceTransform (Type t) {
			Transform old = transform;
			if (old.GetType () == t) return old;
			var n = (Transform)RuntimeHelpers.GetUninitializedObject (t);
			n.go = this;
			t.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke (n, null);
			n.parentValue = old.parentValue;
			n.children.AddRange (old.children);
			foreach (Transform c in n.children) c.parentValue = n;
			if (n.parentValue != null) n.parentValue.children[n.parentValue.children.IndexOf (old)] = n;
			n.localPositionValue = old.localPositionValue;
			n.localRotationValue = old.localRotationValue;
			n.localScaleValue = old.localScaleValue;
			components[components.IndexOf (old)] = n;
			old.destroyed = true;
			transform = n;
			return n;
		}

		public Component GetComponent (Type t) {
			foreach (Component c in components)
				if (t.IsInstanceOfType (c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T> () => (T)(object)GetComponent (typeof (T));
		public T[] GetComponents<T> () {
			var r = new List<T> ();
			foreach (Component c in components)
				if (c is T t && !c.destroyed) r.Add (t);
			return r.ToArray ();
		}
		public T GetComponentInChildren<T> () => GetComponentInChildren<T> (false);
		// The object it is called on is searched even when inactive; children only when active.
		public T GetComponentInChildren<T> (bool includeInactive) {
			T[] all = GetComponents<T> ();
			if (all.Length == 0) all = GetComponentsInChildren<T> (includeInactive);
			return all.Length > 0 ? all[0] : default;
		}
		public T[] GetComponentsInChildren<T> () => GetComponentsInChildren<T> (false);
		public T[] GetComponentsInChildren<T> (bool includeInactive) {
			var r = new List<T> ();
			Collect (this, includeInactive, r);
			return r.ToArray ();
		}
		static void Collect<T> (GameObject g, bool inactive, List<T> r) {
			if (!inactive && !g.activeInHierarchy) return;
			r.AddRange (g.GetComponents<T> ());
			foreach (Transform c in g.transform.children) Collect (c.gameObject, inactive, r);
		}
		public T GetComponentInParent<T> () {
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T> () is T c && c != null) return c;
			return default;
		}

		public static GameObject Find (string name) {
			if (name.Contains ('/')) {
				string[] p = name.TrimStart ('/').Split ('/', 2);
				foreach (GameObject r in Engine.roots)
					if (r.name == p[0] && r.activeInHierarchy) {
						Transform t = p.Length > 1 ? r.transform.Find (p[1]) : r.transform;
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			foreach (GameObject g in Engine.Live (false))
				if (g.name == name) return g;
			return null;
		}
		internal bool SendMessageInternal (string method, object arg) {
			bool any = false;
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour m && !m.destroyed) any |= Messages.Call (m, method, arg, true);
			return any;
		}
	}
}
