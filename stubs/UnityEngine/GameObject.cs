// Stand-in for UnityEngine (Unity engine): GameObject, a named holder of components in the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		// Every live GameObject (not the prefab templates).
		internal static readonly List<GameObject> s_all = new List<GameObject>();

		// While set, new GameObjects are prefab templates: kept out of the live list, never active, never awoken.
		internal static bool s_buildingAssets;

		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_dontDestroyOnLoad;
		internal readonly bool m_asset;
		bool m_activeSelf = true;
		Transform m_transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			m_transform = new Transform();
			Attach(m_transform);
			m_asset = s_buildingAssets;
			if (!m_asset)
				s_all.Add(this);
		}

		public Transform transform
		{
			get { return m_transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag { get; set; }

		public bool activeSelf
		{
			get { return m_activeSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (!m_activeSelf || m_destroyed || m_asset)
					return false;
				Transform p = m_transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		// Activating runs Awake (first time) and OnEnable down the tree; deactivating runs OnDisable and stops coroutines.
		public void SetActive(bool value)
		{
			if (m_activeSelf == value)
				return;
			bool wasActive = activeInHierarchy;
			m_activeSelf = value;
			if (!wasActive && activeInHierarchy)
				ActivateTree();
			else if (wasActive && !activeInHierarchy)
				DeactivateTree();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type componentType)
		{
			if (componentType == typeof(RectTransform) || componentType.IsSubclassOf(typeof(RectTransform)))
			{
				// A RectTransform takes the place of the plain Transform, keeping the place in the hierarchy.
				RectTransform rt = (RectTransform)Activator.CreateInstance(componentType, true);
				m_transform.ReplaceWith(rt);
				m_components[m_components.IndexOf(m_transform)] = rt;
				rt.m_gameObject = this;
				m_transform = rt;
				return rt;
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			if (activeInHierarchy)
				MonoBehaviour.RunAwake(c);
			return c;
		}

		void Attach(Component c)
		{
			c.m_gameObject = this;
			m_components.Add(c);
		}

		// Runs Awake on components (here and below) that have not had it yet.
		internal void AwakeTree()
		{
			foreach (Component c in m_components.ToArray())
				MonoBehaviour.RunAwake(c);
			foreach (Transform child in m_transform.m_children.ToArray())
				if (child.gameObject.m_activeSelf)
					child.gameObject.AwakeTree();
		}

		// The tree has just become active: Awake for new behaviours, OnEnable for the enabled awoken ones.
		internal void ActivateTree()
		{
			foreach (Component c in m_components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_destroyed)
					continue;
				if (!mb.m_awoken)
					MonoBehaviour.RunAwake(mb);
				else if (mb.enabled)
					MonoBehaviour.CallMethod(mb, "OnEnable");
			}
			foreach (Transform child in m_transform.m_children.ToArray())
				if (child.gameObject.m_activeSelf)
					child.gameObject.ActivateTree();
		}

		// The tree has just become inactive: OnDisable for the enabled awoken behaviours; their coroutines stop.
		internal void DeactivateTree()
		{
			foreach (Component c in m_components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || !mb.m_awoken || mb.m_destroyed)
					continue;
				mb.StopAllCoroutines();
				if (mb.enabled)
					MonoBehaviour.CallMethod(mb, "OnDisable");
			}
			foreach (Transform child in m_transform.m_children.ToArray())
				if (child.gameObject.m_activeSelf)
					child.gameObject.DeactivateTree();
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> result = new List<T>();
			CollectInChildren(result, includeInactive);
			return result.ToArray();
		}

		void CollectInChildren<T>(List<T> result, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			foreach (Component c in m_components)
				if (c is T)
					result.Add((T)(object)c);
			foreach (Transform child in m_transform.m_children)
				child.gameObject.CollectInChildren(result, includeInactive);
		}

		// Finds an active GameObject by name, or by a path of names separated by '/'.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in s_all.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				if (name.IndexOf('/') < 0)
				{
					if (go.name == name)
						return go;
				}
				else if (go.transform.parent == null)
				{
					string path = name.TrimStart('/');
					int slash = path.IndexOf('/');
					if (path.Substring(0, slash) == go.name)
					{
						Transform t = go.transform.Find(path.Substring(slash + 1));
						if (t != null && t.gameObject.activeInHierarchy)
							return t.gameObject;
					}
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		internal static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> result = new List<GameObject>();
			foreach (GameObject go in s_all)
				if (go.activeInHierarchy && go.tag == tag)
					result.Add(go);
			return result.ToArray();
		}

		// Children go first, then the components (OnDisable / OnDestroy), then the GameObject leaves the hierarchy.
		internal override void OnDestroyObject()
		{
			foreach (Transform child in m_transform.m_children.ToArray())
				if (!child.gameObject.m_destroyed)
					child.gameObject.OnDestroyObject();
			for (int i = m_components.Count - 1; i >= 0; i--)
				if (i < m_components.Count && !(m_components[i] is Transform) && !m_components[i].m_destroyed)
					m_components[i].OnDestroyObject();
			base.OnDestroyObject();
			m_transform.SetParent(null);
			m_transform.m_destroyed = true;
			s_all.Remove(this);
		}

		// Copies a GameObject tree: components are copied as Unity copies them (CopyComponent), and fields that pointed
		// into the original tree point into the copy. Awake runs on the copy's active components.
		internal static GameObject Clone(GameObject original, Transform parent)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
			GameObject copy = CopyTree(original, map);
			foreach (Object o in map.Values)
				if (o is Component)
					Remap(o, map);
			copy.name = original.name + "(Clone)";
			if (parent != null)
				copy.transform.SetParent(parent, false);
			if (copy.activeInHierarchy)
				copy.AwakeTree();
			return copy;
		}

		static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			map[original] = copy;
			copy.tag = original.tag;
			copy.m_activeSelf = original.m_activeSelf;
			copy.hideFlags = original.hideFlags;
			foreach (Component c in original.m_components)
			{
				Component cc;
				if (c is Transform)
				{
					Transform t = (Transform)c;
					if (t is RectTransform)
						copy.AddComponent(t.GetType());
					cc = copy.m_transform;
					copy.m_transform.CopyLocal(t);
				}
				else
				{
					cc = CopyComponent(c);
					cc.m_gameObject = copy;
					cc.m_destroyed = false;
					if (cc is MonoBehaviour)
						((MonoBehaviour)cc).ResetCopy();
					copy.m_components.Add(cc);
				}
				map[c] = cc;
			}
			foreach (Transform child in original.m_transform.m_children)
			{
				GameObject childCopy = CopyTree(child.gameObject, map);
				childCopy.m_transform.AttachTo(copy.m_transform);
			}
			return copy;
		}

		// As Unity's Instantiate: a new component (its own field initialisers run) that takes over only what Unity
		// serializes: the engine's own state, and the script's public or [SerializeField] fields, not readonly or
		// [NonSerialized], of a type Unity writes.
		static Component CopyComponent(Component original)
		{
			Component copy = (Component)Activator.CreateInstance(original.GetType(), true);
			for (Type t = original.GetType(); t != typeof(Object); t = t.BaseType)
			{
				bool engine = t.Namespace != null && (t.Namespace.StartsWith("UnityEngine") || t.Namespace.StartsWith("TMPro"));
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (engine || !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializes(f.FieldType))
						f.SetValue(copy, f.GetValue(original));
			}
			return copy;
		}

		static bool Serializes(Type t)
		{
			if (t.IsArray)
				return Serializes(t.GetElementType());
			if (t.IsGenericType)
				return t.GetGenericTypeDefinition() == typeof(List<>) && Serializes(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.Namespace != null && t.Namespace.StartsWith("UnityEngine")
				|| t.IsDefined(typeof(SerializableAttribute), false) && (t.Namespace == null || !t.Namespace.StartsWith("System"));
		}

		static void Remap(Object target, Dictionary<Object, Object> map)
		{
			for (Type t = target.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly)
						continue;
					object value = f.GetValue(target);
					Object o = value as Object;
					if (!ReferenceEquals(o, null))
					{
						Object mapped;
						if (map.TryGetValue(o, out mapped))
							f.SetValue(target, mapped);
						continue;
					}
					Array arr = value as Array;
					if (arr != null && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
					{
						Array arrCopy = (Array)arr.Clone();
						for (int i = 0; i < arrCopy.Length; i++)
						{
							Object e = arrCopy.GetValue(i) as Object;
							Object mapped;
							if (!ReferenceEquals(e, null) && map.TryGetValue(e, out mapped))
								arrCopy.SetValue(mapped, i);
						}
						f.SetValue(target, arrCopy);
						continue;
					}
					// Serialized structs in an array (e.g. name/object entries) keep their references within the copy too
					if (arr != null && f.FieldType.GetElementType().IsValueType && !f.FieldType.GetElementType().IsPrimitive)
					{
						Array arrCopy = (Array)arr.Clone();
						for (int i = 0; i < arrCopy.Length; i++)
						{
							object e = arrCopy.GetValue(i);
							RemapElement(e, map);
							arrCopy.SetValue(e, i);
						}
						f.SetValue(target, arrCopy);
						continue;
					}
					IList list = value as IList;
					if (list != null && f.FieldType.IsGenericType && typeof(Object).IsAssignableFrom(f.FieldType.GetGenericArguments()[0]))
					{
						IList listCopy = (IList)Activator.CreateInstance(value.GetType());
						foreach (object e in list)
						{
							Object mapped;
							Object eo = e as Object;
							listCopy.Add(!ReferenceEquals(eo, null) && map.TryGetValue(eo, out mapped) ? mapped : e);
						}
						f.SetValue(target, listCopy);
						continue;
					}
					// Serializable classes in a list are copied too, their references kept within the copy
					if (list != null && f.FieldType.IsGenericType && f.FieldType.GetGenericArguments()[0].IsClass && f.FieldType.GetGenericArguments()[0].IsDefined(typeof(SerializableAttribute), false))
					{
						IList listCopy = (IList)Activator.CreateInstance(value.GetType());
						foreach (object e in list)
						{
							object ec = e == null ? null : typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(e, null);
							if (ec != null)
								RemapElement(ec, map);
							listCopy.Add(ec);
						}
						f.SetValue(target, listCopy);
					}
				}
			}
		}

		// An element's fields that point into the original tree point into the copy
		static void RemapElement(object element, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo ef in element.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				Object eo = ef.GetValue(element) as Object;
				Object mapped;
				if (!ReferenceEquals(eo, null) && map.TryGetValue(eo, out mapped))
					ef.SetValue(element, mapped);
			}
		}

		sealed class ReferenceComparer : IEqualityComparer<Object>
		{
			internal static readonly ReferenceComparer Instance = new ReferenceComparer();

			public bool Equals(Object a, Object b)
			{
				return ReferenceEquals(a, b);
			}

			public int GetHashCode(Object o)
			{
				return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
			}
		}
	}
}
