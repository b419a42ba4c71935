// Stand-in for UnityEngine's Animator family (Animator, AnimatorStateInfo, AvatarIKGoal, Avatar,
// StateMachineBehaviour): a parameter store with a current state name. The clip data Unity keeps in the
// controller (which state a trigger enters, animation events) is given with stand-in-only calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AvatarIKGoal { LeftFoot = 0, RightFoot = 1, LeftHand = 2, RightHand = 3 }

	public class Avatar : Object { }

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo (string state) { this.state = state; }
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class Animator : Behaviour
	{
		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }
		public Avatar avatar { get; set; }

		// Everything with reference identity lives here; an Animator copied by Instantiate that still shares
		// its original's store takes its own copy (events and behaviours included, pending events not).
		sealed class Store
		{
			public Animator owner;
			public Dictionary<string, bool> bools = new Dictionary<string, bool> (), triggers = new Dictionary<string, bool> ();
			public Dictionary<string, float> floats = new Dictionary<string, float> ();
			public Dictionary<AvatarIKGoal, Vector3> ikPos = new Dictionary<AvatarIKGoal, Vector3> ();
			public Dictionary<AvatarIKGoal, float> ikWeight = new Dictionary<AvatarIKGoal, float> ();
			public List<(string key, string method, float delay)> events = new List<(string, string, float)> ();
			public List<(string state, StateMachineBehaviour b)> behaviours = new List<(string, StateMachineBehaviour)> ();
			public List<(float left, string method)> pending = new List<(float, string)> ();
			public string state;
			public Vector3 lookAt;
			public float lookAtWeight;
			public Store Copy (Animator to) {
				Store s = (Store)MemberwiseClone ();
				s.owner = to;
				s.bools = new Dictionary<string, bool> (bools); s.triggers = new Dictionary<string, bool> (triggers);
				s.floats = new Dictionary<string, float> (floats);
				s.ikPos = new Dictionary<AvatarIKGoal, Vector3> (ikPos); s.ikWeight = new Dictionary<AvatarIKGoal, float> (ikWeight);
				s.events = new List<(string, string, float)> (events); s.behaviours = new List<(string, StateMachineBehaviour)> (behaviours);
				s.pending = new List<(float, string)> ();
				return s;
			}
		}
		Store store;
		Store S => store == null ? (store = new Store { owner = this }) : store.owner == this ? store : (store = store.Copy (this));

		// Stand-in only: setting that trigger, setting that bool to true or playing that state calls method on
		// this object's scripts delay seconds (scaled, times speed) later, as an animation event in the clip would.
		public void AddEvent (string triggerOrState, string method, float delay) { S.events.Add ((triggerOrState, method, delay)); }
		// Stand-in only: b gets OnStateEnter when that state is entered (Play, or a trigger or bool of its name
		// set) and OnStateExit when another state is entered or that bool is cleared.
		public void AddBehaviour (string state, StateMachineBehaviour b) { S.behaviours.Add ((state, b)); }

		public bool GetBool (string name) => S.bools.TryGetValue (name, out bool v) ? v : S.triggers.TryGetValue (name, out v) && v;
		public void SetBool (string name, bool value) {
			bool old = GetBool (name);
			S.bools[name] = value;
			if (value && !old) Enter (name, false);
			else if (!value && old && S.state == name) Switch (null);
		}
		public float GetFloat (string name) => S.floats.TryGetValue (name, out float v) ? v : 0f;
		public void SetFloat (string name, float value) { S.floats[name] = value; }
		public void SetTrigger (string name) {
			S.triggers[name] = true;
			if (Enter (name, false)) S.triggers[name] = false;
		}
		public void ResetTrigger (string name) { S.triggers[name] = false; }
		public void Play (string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { Enter (stateName, true); }

		public Vector3 GetIKPosition (AvatarIKGoal goal) => S.ikPos.TryGetValue (goal, out Vector3 p) ? p : transform.position;
		public void SetIKPosition (AvatarIKGoal goal, Vector3 goalPosition) { S.ikPos[goal] = goalPosition; }
		public void SetIKPositionWeight (AvatarIKGoal goal, float value) { S.ikWeight[goal] = value; }
		public void SetLookAtPosition (Vector3 lookAtPosition) { S.lookAt = lookAtPosition; }
		public void SetLookAtWeight (float weight) { S.lookAtWeight = weight; }

		// Queues the events of name; enters it as a state when played or when behaviours know it.
		// Returns whether the controller data knows name (a trigger it names is then used up).
		bool Enter (string name, bool play) {
			bool state = S.behaviours.Exists (x => x.state == name), known = state;
			foreach (var e in S.events)
				if (e.key == name) { S.pending.Add ((e.delay, e.method)); known = true; }
			if (play || state) Switch (name);
			return known;
		}

		void Switch (string name) {
			string old = S.state;
			if (old == name) return;
			S.state = name;
			foreach (var x in S.behaviours.ToArray ())
				if (x.state == old) x.b.OnStateExit (this, new AnimatorStateInfo (old), 0);
			foreach (var x in S.behaviours.ToArray ())
				if (x.state == name) x.b.OnStateEnter (this, new AnimatorStateInfo (name), 0);
		}

		internal override void EngineUpdate (float dt) {
			var p = S.pending;
			var due = new List<string> ();
			for (int i = 0; i < p.Count; i++) {
				float left = p[i].left - dt * speed;
				if (left <= 0f) { due.Add (p[i].method); p.RemoveAt (i--); }
				else p[i] = (left, p[i].method);
			}
			foreach (string m in due) gameObject.SendMessageInternal (m, null);
			gameObject.SendMessageInternal ("OnAnimatorIK", 0);
		}
	}
}
