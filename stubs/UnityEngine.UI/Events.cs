// Stand-in for UnityEngine.Events (Unity engine): UnityAction delegates and UnityEvent / UnityEvent<T0> listener lists.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

	// Listeners added at run time; Invoke calls them in the order they were added.
	public abstract class UnityEventBase
	{
		List<Delegate> m_listeners = new List<Delegate>();

		protected void AddDelegate(Delegate d)
		{
			if (d != null)
				m_listeners.Add(d);
		}

		protected void RemoveDelegate(Delegate d)
		{
			m_listeners.Remove(d);
		}

		// A copy, so listeners may add or remove listeners while being called.
		protected Delegate[] GetListeners()
		{
			return m_listeners.ToArray();
		}

		public void RemoveAllListeners()
		{
			m_listeners.Clear();
		}
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call)
		{
			AddDelegate(call);
		}

		public void RemoveListener(UnityAction call)
		{
			RemoveDelegate(call);
		}

		public void Invoke()
		{
			foreach (Delegate d in GetListeners())
				((UnityAction)d)();
		}
	}

	public abstract class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call)
		{
			AddDelegate(call);
		}

		public void RemoveListener(UnityAction<T0> call)
		{
			RemoveDelegate(call);
		}

		public void Invoke(T0 arg0)
		{
			foreach (Delegate d in GetListeners())
				((UnityAction<T0>)d)(arg0);
		}
	}
}
