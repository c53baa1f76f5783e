// Stand-in for UnityEngine.Events: plain, runs the game's code without Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		internal List<Delegate> calls = new List<Delegate>();
		// Instantiate: the copy gets its own listener list, re-pointed at the copied objects.
		internal UnityEventBase CopyFor(Func<object, object> remap)
		{
			var e = (UnityEventBase)MemberwiseClone();
			e.calls = calls.Select(d => d.Target != null && remap(d.Target) != d.Target ? Delegate.CreateDelegate(d.GetType(), remap(d.Target), d.Method) : d).ToList();
			return e;
		}
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (UnityAction a in calls.ToList()) a(); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { calls.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in calls.ToList()) a(arg0); }
	}
}
