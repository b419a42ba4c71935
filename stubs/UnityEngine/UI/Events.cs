// Stand-in for UnityEngine.Events: UnityEvent and UnityAction. A listener's exception is logged
// and the other listeners still run. Listeners added at run time are not copied by Instantiate.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		internal static void Call(Action call)
		{
			try { call(); }
			catch (Exception e) { Debug.LogException(e); }
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		[NonSerialized] List<UnityAction> list;
		List<UnityAction> calls { get { return list ?? (list = new List<UnityAction>()); } }
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (UnityAction c in calls.ToArray()) Call(() => c()); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		[NonSerialized] List<UnityAction<T0>> list;
		List<UnityAction<T0>> calls { get { return list ?? (list = new List<UnityAction<T0>>()); } }
		public void AddListener(UnityAction<T0> call) { calls.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in calls.ToArray()) Call(() => c(arg0)); }
	}
}
