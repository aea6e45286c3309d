// Stand-in for strange ioc (signal extension): Signal and Signal<T1..T3> with unique listeners, AddOnce, RemoveListener, Dispatch;
// the command binder listens to a signal through its payload as object[].
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
	// Listener lists shared by the Signal types: a callback is kept once; once-listeners are dropped before they run.
	public class BaseSignal
	{
		readonly List<Delegate> m_listeners = new List<Delegate>();
		readonly List<Delegate> m_onceListeners = new List<Delegate>();
		internal readonly List<Action<object[]>> m_commandListeners = new List<Action<object[]>>();
		// The declared payload types, in order.
		internal readonly Type[] payloadTypes;

		internal BaseSignal(params Type[] payloadTypes) { this.payloadTypes = payloadTypes; }

		internal void Add(Delegate callback, bool once)
		{
			List<Delegate> list = once ? m_onceListeners : m_listeners;
			if (!list.Contains(callback))
				list.Add(callback);
		}

		internal void Remove(Delegate callback) { m_listeners.Remove(callback); m_onceListeners.Remove(callback); }

		// The listeners to call for one dispatch, taken before any of them runs.
		internal Delegate[] Take()
		{
			Delegate[] result = new Delegate[m_listeners.Count + m_onceListeners.Count];
			m_listeners.CopyTo(result, 0);
			m_onceListeners.CopyTo(result, m_listeners.Count);
			m_onceListeners.Clear();
			return result;
		}

		// Runs the bound commands, after the listeners.
		internal void DispatchToCommands(params object[] payload)
		{
			foreach (Action<object[]> listener in m_commandListeners.ToArray())
				listener(payload);
		}
	}

	public class Signal : BaseSignal
	{
		public void AddListener(Action callback) { Add(callback, false); }
		public void AddOnce(Action callback) { Add(callback, true); }
		public void RemoveListener(Action callback) { Remove(callback); }

		public void Dispatch()
		{
			foreach (Action callback in Take())
				callback();
			DispatchToCommands();
		}
	}

	public class Signal<T> : BaseSignal
	{
		public Signal() : base(typeof(T)) { }
		public void AddListener(Action<T> callback) { Add(callback, false); }
		public void AddOnce(Action<T> callback) { Add(callback, true); }
		public void RemoveListener(Action<T> callback) { Remove(callback); }

		public void Dispatch(T type1)
		{
			foreach (Action<T> callback in Take())
				callback(type1);
			DispatchToCommands(type1);
		}
	}

	public class Signal<T, U> : BaseSignal
	{
		public Signal() : base(typeof(T), typeof(U)) { }
		public void AddListener(Action<T, U> callback) { Add(callback, false); }
		public void AddOnce(Action<T, U> callback) { Add(callback, true); }
		public void RemoveListener(Action<T, U> callback) { Remove(callback); }

		public void Dispatch(T type1, U type2)
		{
			foreach (Action<T, U> callback in Take())
				callback(type1, type2);
			DispatchToCommands(type1, type2);
		}
	}

	public class Signal<T, U, V> : BaseSignal
	{
		public Signal() : base(typeof(T), typeof(U), typeof(V)) { }
		public void AddListener(Action<T, U, V> callback) { Add(callback, false); }
		public void AddOnce(Action<T, U, V> callback) { Add(callback, true); }
		public void RemoveListener(Action<T, U, V> callback) { Remove(callback); }

		public void Dispatch(T type1, U type2, V type3)
		{
			foreach (Action<T, U, V> callback in Take())
				callback(type1, type2, type3);
			DispatchToCommands(type1, type2, type3);
		}
	}
}
