// Stand-in for UnityEngine (Unity engine): Object, the base of engine objects (name, Destroy at the end of the frame, Instantiate, Find, null test for destroyed objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_name;
		internal bool m_destroyed;

		// A component shares its GameObject's name.
		public string name
		{
			get
			{
				Component c = this as Component;
				return c != null && !ReferenceEquals(c.m_gameObject, null) ? c.m_gameObject.name : m_name;
			}
			set
			{
				Component c = this as Component;
				if (c != null && !ReferenceEquals(c.m_gameObject, null))
					c.m_gameObject.name = value;
				else
					m_name = value;
			}
		}

		public HideFlags hideFlags { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.m_destroyed;
			bool bNull = ReferenceEquals(b, null) || b.m_destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.m_destroyed;
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (ReferenceEquals(o, null) && other != null)
				return false;
			return this == o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return m_name + " (" + GetType().FullName + ")";
		}

		// Objects Destroy was called on; the player loop destroys them at the end of the frame.
		internal static readonly List<Object> s_toDestroy = new List<Object>();

		public static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !obj.m_destroyed && !s_toDestroy.Contains(obj))
				s_toDestroy.Add(obj);
		}

		// Destroys what Destroy was called on, including what their OnDestroy asks to destroy.
		internal static void DestroyPending()
		{
			while (s_toDestroy.Count > 0)
			{
				Object o = s_toDestroy[0];
				s_toDestroy.RemoveAt(0);
				DestroyImmediate(o);
			}
		}

		public static void DestroyImmediate(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.m_destroyed)
				return;
			obj.OnDestroyObject();
		}

		// Marks the object gone; GameObject and Component take down what they own.
		internal virtual void OnDestroyObject()
		{
			m_destroyed = true;
		}

		internal Object CloneFields()
		{
			return (Object)MemberwiseClone();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
				go = ((Component)target).gameObject;
			if (go != null)
				go.transform.root.gameObject.m_dontDestroyOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			Object[] all = FindObjectsOfType(typeof(T));
			return all.Length > 0 ? (T)all[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			Object[] all = FindObjectsOfType(typeof(T));
			T[] result = new T[all.Length];
			for (int i = 0; i < all.Length; i++)
				result[i] = (T)all[i];
			return result;
		}

		// Active GameObjects of the live scene, or enabled components on them, of the given type.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> result = new List<Object>();
			foreach (GameObject go in GameObject.s_all)
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					result.Add(go);
				foreach (Component c in go.m_components)
					if (type.IsInstanceOfType(c))
						result.Add(c);
			}
			return result.ToArray();
		}

		public static Object Instantiate(Object original)
		{
			if (original is GameObject)
				return GameObject.Clone((GameObject)original, null);
			if (original is Component)
			{
				Component c = (Component)original;
				GameObject copy = GameObject.Clone(c.gameObject, null);
				return copy.m_components[c.gameObject.m_components.IndexOf(c)];
			}
			Object o = original.CloneFields();
			o.name = original.name + "(Clone)";
			return o;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = Instantiate(original);
			Transform t = o is GameObject ? ((GameObject)o).transform : o is Component ? ((Component)o).transform : null;
			if (t != null)
			{
				t.position = position;
				t.SetRotation(rotation);
			}
			return o;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}
	}

	public enum HideFlags
	{
		None = 0
	}
}
