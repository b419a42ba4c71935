// Stand-in for UnityEngine's Component, Behaviour and MonoBehaviour: messages by name, coroutines, Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		internal override string GetName () => go.name;
		internal override void SetName (string n) => go.name = n;
		public bool CompareTag (string t) => go.CompareTag (t);

		public T GetComponent<T> () => go.GetComponent<T> ();
		public Component GetComponent (Type t) => go.GetComponent (t);
		public T[] GetComponents<T> () => go.GetComponents<T> ();
		public T GetComponentInChildren<T> () => go.GetComponentInChildren<T> ();
		public T GetComponentInChildren<T> (bool includeInactive) => go.GetComponentInChildren<T> (includeInactive);
		public T[] GetComponentsInChildren<T> () => go.GetComponentsInChildren<T> ();
		public T[] GetComponentsInChildren<T> (bool includeInactive) => go.GetComponentsInChildren<T> (includeInactive);
		public T GetComponentInParent<T> () => go.GetComponentInParent<T> ();
		public void SendMessage (string methodName) {
			if (go.activeInHierarchy && !go.SendMessageInternal (methodName, null)) Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		internal virtual void EngineUpdate (float dt) { }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		public bool isActiveAndEnabled => enabledValue && !destroyed && go.activeInHierarchy;
		public bool enabled {
			get => enabledValue;
			set {
				if (value == enabledValue) return;
				enabledValue = value;
				if (this is MonoBehaviour m && m.awoken && !destroyed) Engine.SetLive (m, value && go.activeInHierarchy);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		public static void print (object message) => Debug.Log (message);

		public Coroutine StartCoroutine (IEnumerator routine) => Start (routine, null);
		public Coroutine StartCoroutine (string methodName) => StartCoroutine (methodName, null);
		public Coroutine StartCoroutine (string methodName, object value) {
			MethodInfo m = Messages.Find (GetType (), methodName, value != null, value);
			if (m == null) {
				Debug.LogError ("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Start ((IEnumerator)m.Invoke (this, m.GetParameters ().Length == 1 ? new[] { value } : null), methodName);
		}
		Coroutine Start (IEnumerator routine, string byName) {
			if (routine == null) return null;
			if (!go.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = this, root = routine, byName = byName };
			c.stack.Push (routine);
			Engine.coroutines.Add (c);
			c.Step ();
			return c;
		}
		public void StopCoroutine (IEnumerator routine) {
			foreach (Coroutine c in Engine.coroutines)
				if (c.owner == this && c.root == routine) c.done = true;
		}
		public void StopCoroutine (string methodName) {
			foreach (Coroutine c in Engine.coroutines)
				if (c.owner == this && c.byName == methodName) c.done = true;
		}
		public void StopCoroutine (Coroutine routine) {
			if (routine != null && routine.owner == this) routine.done = true;
		}
		public void StopAllCoroutines () {
			foreach (Coroutine c in Engine.coroutines)
				if (c.owner == this) c.done = true;
		}

		public void Invoke (string methodName, float time) => InvokeRepeating (methodName, time, 0f);
		public void InvokeRepeating (string methodName, float time, float repeatRate) =>
			Engine.invokes.Add (new Engine.Invocation { owner = this, name = methodName, at = Time.timeValue + time, repeat = repeatRate });
		public void CancelInvoke () => Engine.invokes.RemoveAll (i => i.owner == this);
		public void CancelInvoke (string methodName) => Engine.invokes.RemoveAll (i => i.owner == this && i.name == methodName);
	}

	static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]> ();

		static MethodInfo[] All (Type type, string name) {
			if (cache.TryGetValue ((type, name), out MethodInfo[] r)) return r;
			var l = new List<MethodInfo> ();
			for (Type t = type; t != null && t != typeof (MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters ().Length <= 1 && !m.IsGenericMethodDefinition
						&& !l.Exists (o => o.GetBaseDefinition () == m.GetBaseDefinition ()))
						l.Add (m);
			return cache[(type, name)] = l.ToArray ();
		}

		internal static MethodInfo Find (Type type, string name, bool hasArg, object arg = null) {
			MethodInfo none = null;
			foreach (MethodInfo m in All (type, name)) {
				ParameterInfo[] p = m.GetParameters ();
				if (p.Length == 0) none ??= m;
				else if (hasArg && (arg == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType (arg))) return m;
			}
			return none ?? (All (type, name).Length > 0 ? All (type, name)[0] : null);
		}

		internal static bool Call (MonoBehaviour target, string name, object arg = null, bool hasArg = false) {
			MethodInfo m = Find (target.GetType (), name, hasArg, arg);
			if (m == null) return false;
			try {
				object[] args = null;
				if (m.GetParameters ().Length == 1) {
					Type pt = m.GetParameters ()[0].ParameterType;
					args = new[] { hasArg ? arg : pt.IsValueType ? Activator.CreateInstance (pt) : null };
				}
				object r = m.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
				if (r is IEnumerator e) target.StartCoroutine (e);
			} catch (Exception e) {
				Debug.LogException (e);
			}
			return true;
		}
	}
}
