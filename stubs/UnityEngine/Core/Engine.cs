// Stand-in for Unity's player loop (stand-in-only Engine class), plus Time, Coroutine and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		public static float FrameTime = 1f / 30f;
		public static bool ExitOnQuit = true;
		public static event Action<float> FrameUpdate;

		internal class Invocation { internal MonoBehaviour owner; internal string name; internal double at; internal float repeat; }

		internal static readonly List<GameObject> roots = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<Component> builtins = new List<Component> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)> ();
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation> ();
		internal static int activeScene = -1, pendingScene = -1;
		internal static bool loading;

		public static IEnumerable<GameObject> RootObjects => roots.FindAll (g => !g.destroyed);

		public static void RegisterScene (string name, Action build) => scenes.Add ((name, build));

		public static void StartScene (string name) {
			int i = scenes.FindIndex (s => s.name == name);
			if (i < 0) Debug.LogError ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else LoadNow (i);
		}

		public static void Reset () {
			foreach (GameObject g in roots.ToArray ()) DestroyNow (g);
			roots.Clear (); behaviours.Clear (); builtins.Clear (); coroutines.Clear (); invokes.Clear (); destroys.Clear (); loads.Clear ();
			activeScene = pendingScene = -1;
			Time.Reset ();
			FrameUpdate = null;
			Input.Reset ();
			Application.dataFolder = null;
			PlayerPrefs.Load ();
			MiscReset.Reset ();
		}

		public static void Advance (float seconds) {
			int n = Math.Max (1, (int)Math.Ceiling (seconds / FrameTime - 1e-4));
			for (int i = 0; i < n; i++) Frame ();
		}

		public static void Frame () {
			Time.frameCount++;
			Time.unscaledTime += FrameTime;
			Time.deltaTimeValue = FrameTime * Time.timeScale;
			Time.timeValue += Time.deltaTimeValue;
			Input.NewFrame ();
			Time.inFixedStep = true;
			while (Time.timeScale > 0 && Time.fixedTimeValue + Time.fixedDeltaTime <= Time.timeValue + 1e-6) {
				Time.fixedTimeValue += Time.fixedDeltaTime;
				Run ("FixedUpdate");
				Physics.Simulate (Time.fixedDeltaTime);
			}
			Time.inFixedStep = false;
			for (int i = 0; i < behaviours.Count; i++) {
				MonoBehaviour m = behaviours[i];
				if (!m.started && m.awoken && m.enabledValue && !m.destroyed && m.go.activeInHierarchy && !Doomed (m)) {
					m.started = true;
					Messages.Call (m, "Start");
				}
			}
			Run ("Update");
			RunCoroutines (false);
			foreach (Invocation v in invokes.ToArray ()) {
				if (v.at > Time.timeValue || !invokes.Contains (v)) continue;
				if (v.repeat > 0) v.at += v.repeat;
				else invokes.Remove (v);
				if (v.owner) Messages.Call (v.owner, v.name);
			}
			foreach (Component c in builtins.ToArray ())
				if (!c.destroyed && c.go.activeInHierarchy && (!(c is Behaviour b) || b.enabledValue))
					Guard (() => c.EngineUpdate (Time.deltaTime));
			if (FrameUpdate != null) Guard (() => FrameUpdate (Time.deltaTime));
			Run ("LateUpdate");
			RunCoroutines (true);
			foreach (var d in destroys.ToArray ())
				if (d.at <= Time.timeValue) {
					destroys.Remove (d);
					DestroyNow (d.obj);
				}
			foreach (AsyncOperation op in loads.ToArray ()) {
				if (op.progress >= 0.9f && op.allowSceneActivation) {
					loads.Remove (op);
					LoadNow (op.scene);
					op.progress = 1f;
					op.isDone = true;
				} else op.progress = Math.Min (0.9f, ++op.steps * 0.1f);
			}
			if (pendingScene >= 0) {
				int s = pendingScene;
				pendingScene = -1;
				LoadNow (s);
			}
			behaviours.RemoveAll (m => m.destroyed);
			builtins.RemoveAll (c => c.destroyed);
			coroutines.RemoveAll (c => c.done);
			roots.RemoveAll (g => g.destroyed);
		}

		// An object destroyed before its first frame (a duplicate singleton in Awake) gets no Start.
		static bool Doomed (MonoBehaviour m) => destroys.Exists (d => d.at <= Time.timeValue && (ReferenceEquals (d.obj, m) || ReferenceEquals (d.obj, m.go)));

		public static void SendToAll (string message) {
			foreach (MonoBehaviour m in behaviours.ToArray ())
				if (!m.destroyed && m.awoken && m.enabledValue && m.go.activeInHierarchy) Messages.Call (m, message);
		}

		static void Run (string message) {
			int n = behaviours.Count;
			for (int i = 0; i < n; i++) {
				MonoBehaviour m = behaviours[i];
				if (m.started && m.enabledValue && !m.destroyed && m.go.activeInHierarchy) Messages.Call (m, message);
			}
		}

		static void RunCoroutines (bool endOfFrame) {
			int n = coroutines.Count;
			for (int i = 0; i < n; i++) {
				Coroutine c = coroutines[i];
				if (!c.done && c.endOfFrame == endOfFrame && c.Ready ()) c.Step ();
			}
		}

		internal static void Guard (Action a) {
			try { a (); } catch (Exception e) { Debug.LogException (e); }
		}

		static void LoadNow (int index) {
			foreach (GameObject g in roots.ToArray ())
				if (!g.keep) DestroyNow (g);
			destroys.RemoveAll (d => !d.obj);
			activeScene = index;
			loading = true;
			try {
				Guard (scenes[index].build);
			} finally {
				loading = false;
			}
			foreach (GameObject g in roots.ToArray ())
				if (g.activeInHierarchy) Activate (g);
		}

		internal static IEnumerable<GameObject> Live (bool inactive) {
			var stack = new Stack<Transform> ();
			for (int i = roots.Count - 1; i >= 0; i--) stack.Push (roots[i].transform);
			while (stack.Count > 0) {
				Transform t = stack.Pop ();
				if (t.go.destroyed || !inactive && !t.go.activeSelfValue) continue;
				yield return t.go;
				for (int i = t.children.Count - 1; i >= 0; i--) stack.Push (t.children[i]);
			}
		}

		internal static void Wake (MonoBehaviour m) {
			if (loading && !m.awoken) return;
			if (!m.awoken) {
				m.awoken = true;
				Messages.Call (m, "Awake");
			}
			SetLive (m, m.enabledValue && !m.destroyed && m.go.activeInHierarchy);
		}

		internal static void SetLive (MonoBehaviour m, bool on) {
			if (on == m.live) return;
			m.live = on;
			Messages.Call (m, on ? "OnEnable" : "OnDisable");
		}

		internal static void Activate (GameObject g) {
			// A particle system plays on awake (Unity's default, kept by every scene here) whenever its object becomes active.
			foreach (Component c in g.components.ToArray ())
				if (c is MonoBehaviour m && !m.destroyed && g.activeInHierarchy) Wake (m);
				else if (c is ParticleSystem p && g.activeInHierarchy) p.Play (false);
			foreach (Transform t in g.transform.children.ToArray ())
				if (t.go.activeSelfValue && g.activeInHierarchy) Activate (t.go);
		}

		internal static void Deactivate (GameObject g) {
			foreach (Component c in g.components.ToArray ())
				if (c is MonoBehaviour m && !m.destroyed) {
					foreach (Coroutine r in coroutines)
						if (r.owner == m) r.done = true;
					SetLive (m, false);
				}
			foreach (Transform t in g.transform.children.ToArray ())
				if (t.go.activeSelfValue) Deactivate (t.go);
		}

		internal static void DestroyNow (Object o) {
			if (!o) return;
			if (o is GameObject g) {
				if (g.activeInHierarchy) Deactivate (g);
				Transform p = g.transform.parentValue;
				if (p != null) p.children.Remove (g.transform);
				g.transform.parentValue = null;
				Obliterate (g);
			} else if (o is Transform) {
				Debug.LogError ("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			} else if (o is Component c) {
				if (c is MonoBehaviour m) SetLive (m, false);
				Gone (c);
				c.go.components.Remove (c);
			} else o.destroyed = true;
		}

		static void Obliterate (GameObject g) {
			foreach (Transform t in g.transform.children.ToArray ()) Obliterate (t.go);
			foreach (Component c in g.components.ToArray ()) Gone (c);
			g.destroyed = true;
		}

		static void Gone (Component c) {
			if (c.destroyed) return;
			if (c is MonoBehaviour m) {
				foreach (Coroutine r in coroutines)
					if (r.owner == m) r.done = true;
				invokes.RemoveAll (v => v.owner == m);
				if (m.awoken) Messages.Call (m, "OnDestroy");
			}
			c.destroyed = true;
		}
	}

	public class Time
	{
		/// <summary>
		/// unscaledTime is tracked but not exposed, unlike Unity's public Time.unscaledTime.
		/// </summary>
		internal static double timeValue, fixedTimeValue, unscaledTime;
		internal static float deltaTimeValue;
		internal static bool inFixedStep;
		public static int frameCount { get; internal set; }

		public static float time => (float)(inFixedStep ? fixedTimeValue : timeValue);
		/// <summary>
		/// Outside a fixed step this is Engine.FrameTime times timeScale, a set length per frame
		/// rather than the measured frame time Unity gives.
		/// </summary>
		public static float deltaTime => inFixedStep ? fixedDeltaTime : deltaTimeValue;
		public static float fixedTime => (float)fixedTimeValue;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;

		internal static void Reset () {
			timeValue = fixedTimeValue = unscaledTime = 0;
			deltaTimeValue = 0;
			frameCount = 0;
			fixedDeltaTime = 0.02f;
			timeScale = 1f;
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext () => keepWaiting;
		public void Reset () { }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil (Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting => !predicate ();
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal string byName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal bool done, endOfFrame;
		internal int frame;
		internal double until = double.MinValue;
		internal object waitFor;

		internal bool Ready () {
			if (waitFor is Coroutine c) return c.done;
			if (waitFor is AsyncOperation op) return op.isDone;
			return endOfFrame || Time.frameCount > frame && Time.timeValue >= until;
		}

		internal void Step () {
			while (!done) {
				IEnumerator top = stack.Peek ();
				bool more;
				try {
					more = top.MoveNext ();
				} catch (Exception e) {
					Debug.LogException (e);
					done = true;
					return;
				}
				if (done) return;
				if (!more) {
					stack.Pop ();
					if (stack.Count == 0) done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator e2) {
					stack.Push (e2);
					continue;
				}
				frame = Time.frameCount;
				endOfFrame = y is WaitForEndOfFrame;
				until = y is WaitForSeconds w ? Time.timeValue + w.seconds : double.MinValue;
				waitFor = y;
				return;
			}
		}
	}
}
