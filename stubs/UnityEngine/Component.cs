// Stand-in for UnityEngine (Unity engine): Component, Behaviour, MonoBehaviour (messages called by the player loop) and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject
		{
			get { return m_gameObject; }
		}

		public Transform transform
		{
			get { return m_gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return m_gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return m_gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return m_gameObject.GetComponentsInChildren<T>();
		}

		// The first T on this GameObject or on one of its parents.
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T component = t.gameObject.GetComponent<T>();
				if (component != null)
					return component;
			}
			return default(T);
		}

		public bool CompareTag(string tag)
		{
			return m_gameObject.tag == tag;
		}

		internal override void OnDestroyObject()
		{
			if (m_gameObject != null)
				m_gameObject.m_components.Remove(this);
			base.OnDestroyObject();
		}
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;

		// Turning an awoken behaviour on or off on an active GameObject calls OnEnable / OnDisable.
		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value)
					return;
				m_enabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.m_awoken && !m_destroyed && gameObject.activeInHierarchy)
					MonoBehaviour.CallMethod(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// Every MonoBehaviour that has had Awake and is not destroyed; the player loop walks this list.
		internal static readonly List<MonoBehaviour> s_live = new List<MonoBehaviour>();

		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> s_methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		internal bool m_awoken;
		internal bool m_started;

		// Calls Awake (of any visibility) once, when the component first becomes active, then OnEnable if enabled.
		internal static void RunAwake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.m_awoken || mb.m_destroyed)
				return;
			mb.m_awoken = true;
			s_live.Add(mb);
			CallMethod(mb, "Awake");
			if (mb.enabled && !mb.m_destroyed && mb.gameObject.activeInHierarchy)
				CallMethod(mb, "OnEnable");
		}

		// True while the loop should call Update / LateUpdate on it.
		internal bool Runs
		{
			get { return m_awoken && !m_destroyed && enabled && gameObject.activeInHierarchy; }
		}

		// Calls a parameterless message method (any visibility, the most derived one) if the component has one.
		// As in Unity, an exception it throws is logged and the caller goes on.
		internal static void CallMethod(MonoBehaviour c, string methodName)
		{
			MethodInfo m = FindMethod(c.GetType(), methodName);
			if (m == null)
				return;
			try
			{
				m.Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}

		static MethodInfo FindMethod(Type type, string methodName)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, methodName);
			MethodInfo found;
			if (s_methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				found = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			s_methods[key] = found;
			return found;
		}

		internal void ResetCopy()
		{
			m_awoken = false;
			m_started = false;
		}

		// Steps the routine at once to its first yield; the player loop goes on with it. As in Unity,
		// a behaviour whose GameObject is inactive cannot start one.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null)
				return null;
			if (!m_awoken || m_destroyed || !gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			Coroutine.s_running.Add(c);
			c.Step();
			return c;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
				routine.Finish();
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in Coroutine.s_running.ToArray())
				if (c.m_owner == this && c.m_routine == routine)
					c.Finish();
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Coroutine.s_running.ToArray())
				if (ReferenceEquals(c.m_owner, this))
					c.Finish();
		}

		// OnDisable and OnDestroy run for a behaviour that had Awake.
		internal override void OnDestroyObject()
		{
			if (m_awoken)
			{
				if (enabled && gameObject.activeInHierarchy)
					CallMethod(this, "OnDisable");
				CallMethod(this, "OnDestroy");
			}
			StopAllCoroutines();
			s_live.Remove(this);
			base.OnDestroyObject();
		}
	}

	public class YieldInstruction
	{
	}

	// A running coroutine: a stack of routines (a yielded IEnumerator runs nested on top) and what it waits for.
	public sealed class Coroutine : YieldInstruction
	{
		// Started coroutines not yet finished or stopped; the player loop steps them.
		internal static readonly List<Coroutine> s_running = new List<Coroutine>();

		internal readonly MonoBehaviour m_owner;
		internal readonly IEnumerator m_routine;
		readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		object m_wait;
		int m_waitFrame;
		double m_resumeAt;
		bool m_done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_owner = owner;
			m_routine = routine;
			m_stack.Push(routine);
		}

		internal void Finish()
		{
			m_done = true;
			m_stack.Clear();
			s_running.Remove(this);
		}

		// Runs the innermost routine until it yields something to wait for, or the whole stack ends.
		// An exception ends the coroutine and is logged, as in Unity.
		internal void Step()
		{
			while (!m_done)
			{
				if (m_stack.Count == 0)
				{
					Finish();
					ResumeWaiters();
					return;
				}
				IEnumerator top = m_stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogError(e);
					Finish();
					return;
				}
				if (m_done)
					return;
				if (!more)
				{
					m_stack.Pop();
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator)
				{
					m_stack.Push((IEnumerator)yielded);
					continue;
				}
				if (yielded is Coroutine && ((Coroutine)yielded).m_done)
					continue;
				m_wait = yielded;
				m_waitFrame = PlayerLoop.s_frameCount;
				if (yielded is WaitForSeconds)
					m_resumeAt = Time.s_time + ((WaitForSeconds)yielded).m_seconds;
				return;
			}
		}

		// A coroutine that yielded this one goes on as soon as this one ends.
		void ResumeWaiters()
		{
			foreach (Coroutine c in s_running.ToArray())
				if (!c.m_done && ReferenceEquals(c.m_wait, this))
					c.Step();
		}

		// Whether what it waits for is over, in the loop's coroutine pass or (endOfFrame) its end-of-frame pass.
		bool Ready(bool endOfFrame)
		{
			if (m_wait is WaitForEndOfFrame)
				return endOfFrame;
			if (endOfFrame)
				return false;
			if (m_wait is Coroutine)
				return ((Coroutine)m_wait).m_done;
			if (PlayerLoop.s_frameCount <= m_waitFrame)
				return false;
			if (m_wait is WaitForSeconds)
				return Time.s_time >= m_resumeAt;
			if (m_wait is AsyncOperation)
				return ((AsyncOperation)m_wait).isDone;
			return true;
		}

		// Steps every coroutine that was running when the pass began and whose wait is over.
		internal static void StepAll(bool endOfFrame)
		{
			foreach (Coroutine c in s_running.ToArray())
				if (!c.m_done && c.Ready(endOfFrame))
					c.Step();
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_seconds;

		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}
}
