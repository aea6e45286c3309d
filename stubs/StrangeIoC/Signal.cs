// Stand-in for strange ioc (signal extension): Signal and Signal<T1..T3> with unique listeners, AddOnce, RemoveListener, Dispatch.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
	// Listener lists shared by the Signal types: a callback is kept once; once-listeners are dropped before they run.
	internal class SignalListeners<D> where D : Delegate
	{
		readonly List<D> m_listeners = new List<D>();
		readonly List<D> m_onceListeners = new List<D>();

		public void Add(D callback)
		{
			if (!m_listeners.Contains(callback))
				m_listeners.Add(callback);
		}

		public void AddOnce(D callback)
		{
			if (!m_onceListeners.Contains(callback))
				m_onceListeners.Add(callback);
		}

		public void Remove(D callback)
		{
			m_listeners.Remove(callback);
			m_onceListeners.Remove(callback);
		}

		// The listeners to call for one dispatch, taken before any of them runs.
		public D[] TakeForDispatch()
		{
			D[] result = new D[m_listeners.Count + m_onceListeners.Count];
			m_listeners.CopyTo(result, 0);
			m_onceListeners.CopyTo(result, m_listeners.Count);
			m_onceListeners.Clear();
			return result;
		}
	}

	public class Signal
	{
		readonly SignalListeners<Action> m_listeners = new SignalListeners<Action>();

		public void AddListener(Action callback)
		{
			m_listeners.Add(callback);
		}

		public void AddOnce(Action callback)
		{
			m_listeners.AddOnce(callback);
		}

		public void RemoveListener(Action callback)
		{
			m_listeners.Remove(callback);
		}

		public void Dispatch()
		{
			foreach (Action callback in m_listeners.TakeForDispatch())
				callback();
		}
	}

	public class Signal<T>
	{
		readonly SignalListeners<Action<T>> m_listeners = new SignalListeners<Action<T>>();

		public void AddListener(Action<T> callback)
		{
			m_listeners.Add(callback);
		}

		public void AddOnce(Action<T> callback)
		{
			m_listeners.AddOnce(callback);
		}

		public void RemoveListener(Action<T> callback)
		{
			m_listeners.Remove(callback);
		}

		public void Dispatch(T type1)
		{
			foreach (Action<T> callback in m_listeners.TakeForDispatch())
				callback(type1);
		}
	}

	public class Signal<T, U>
	{
		readonly SignalListeners<Action<T, U>> m_listeners = new SignalListeners<Action<T, U>>();

		public void AddListener(Action<T, U> callback)
		{
			m_listeners.Add(callback);
		}

		public void AddOnce(Action<T, U> callback)
		{
			m_listeners.AddOnce(callback);
		}

		public void RemoveListener(Action<T, U> callback)
		{
			m_listeners.Remove(callback);
		}

		public void Dispatch(T type1, U type2)
		{
			foreach (Action<T, U> callback in m_listeners.TakeForDispatch())
				callback(type1, type2);
		}
	}

	public class Signal<T, U, V>
	{
		readonly SignalListeners<Action<T, U, V>> m_listeners = new SignalListeners<Action<T, U, V>>();

		public void AddListener(Action<T, U, V> callback)
		{
			m_listeners.Add(callback);
		}

		public void AddOnce(Action<T, U, V> callback)
		{
			m_listeners.AddOnce(callback);
		}

		public void RemoveListener(Action<T, U, V> callback)
		{
			m_listeners.Remove(callback);
		}

		public void Dispatch(T type1, U type2, V type3)
		{
			foreach (Action<T, U, V> callback in m_listeners.TakeForDispatch())
				callback(type1, type2, type3);
		}
	}
}
