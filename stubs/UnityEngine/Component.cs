// Stand-in for UnityEngine (Unity engine): Component, Behaviour, MonoBehaviour and coroutine handles.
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

		public bool enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// Every MonoBehaviour that has had Awake and is not destroyed; the player loop walks this list.
		internal static readonly List<MonoBehaviour> s_live = new List<MonoBehaviour>();

		internal bool m_awoken;
		internal bool m_started;

		// Calls Awake (of any visibility) once, when the component first becomes active.
		internal static void RunAwake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.m_awoken || mb.m_destroyed)
				return;
			mb.m_awoken = true;
			s_live.Add(mb);
			CallMethod(mb, "Awake", null);
		}

		// Calls a method by name on a component (any visibility, zero or one parameter), if it has one.
		internal static bool CallMethod(Component c, string methodName, object arg)
		{
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != methodName)
						continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0)
						m.Invoke(c, null);
					else if (ps.Length == 1)
						m.Invoke(c, new object[] { arg });
					else
						continue;
					return true;
				}
			}
			return false;
		}

		internal void ResetCopy()
		{
			m_awoken = false;
			m_started = false;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			Coroutine.s_running.Add(c);
			return c;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
				Coroutine.s_running.Remove(routine);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Coroutine.s_running.RemoveAll(c => c.m_owner == this && c.m_routine == routine);
		}

		public void StopAllCoroutines()
		{
			Coroutine.s_running.RemoveAll(c => c.m_owner == this);
		}

		internal override void OnDestroyObject()
		{
			StopAllCoroutines();
			s_live.Remove(this);
			base.OnDestroyObject();
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		// Started coroutines not yet finished or stopped; the player loop steps them.
		internal static readonly List<Coroutine> s_running = new List<Coroutine>();

		internal readonly MonoBehaviour m_owner;
		internal readonly IEnumerator m_routine;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_owner = owner;
			m_routine = routine;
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
