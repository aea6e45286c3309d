// Stand-in for UnityEngine (Unity engine): Transform and RectTransform, the parent/child hierarchy with position, rotation and scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> m_children = new List<Transform>();
		Transform m_parent;
		// A RectTransform keeps its anchoredPosition here: its local position is that from the point its anchors give.
		internal Vector3 m_localPosition;
		Quaternion m_localRotation = Quaternion.identity;
		Vector3 m_localScale = Vector3.one;

		internal Transform()
		{
		}

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value); }
		}

		internal Transform root
		{
			get { return m_parent == null ? this : m_parent.root; }
		}

		public int childCount
		{
			get { return m_children.Count; }
		}

		public Transform GetChild(int index)
		{
			return m_children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return m_children.ToArray().GetEnumerator();
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		// With worldPositionStays the world position, rotation and scale are kept; otherwise the local ones.
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (ReferenceEquals(parent, m_parent))
				return;
			bool wasActive = gameObject != null && gameObject.activeInHierarchy;
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			if (m_parent != null)
				m_parent.m_children.Remove(this);
			m_parent = parent;
			if (parent != null)
				parent.m_children.Add(this);
			if (worldPositionStays)
			{
				SetRotation(rot);
				position = pos;
				Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
				m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			GameObject go = gameObject;
			if (go != null && !wasActive && go.activeInHierarchy)
				go.ActivateTree();
			else if (go != null && wasActive && !go.activeInHierarchy)
				go.DeactivateTree();
		}

		// Puts this transform under a parent keeping its local values, with no Awake or OnEnable (used while copying).
		internal void AttachTo(Transform parent)
		{
			m_parent = parent;
			parent.m_children.Add(this);
		}

		static float Div(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		public void DetachChildren()
		{
			foreach (Transform child in m_children.ToArray())
				child.SetParent(null);
		}

		public void SetAsLastSibling()
		{
			if (m_parent == null)
				return;
			m_parent.m_children.Remove(this);
			m_parent.m_children.Add(this);
		}

		public void SetAsFirstSibling()
		{
			if (m_parent == null)
				return;
			m_parent.m_children.Remove(this);
			m_parent.m_children.Insert(0, this);
		}

		// Finds a child by name, or a descendant by a path of names separated by '/'.
		public Transform Find(string name)
		{
			Transform current = this;
			foreach (string part in name.Split('/'))
			{
				Transform found = null;
				foreach (Transform child in current.m_children)
				{
					if (child.gameObject.name == part)
					{
						found = child;
						break;
					}
				}
				if (found == null)
					return null;
				current = found;
			}
			return current;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public Vector3 localPosition
		{
			get { return m_localPosition + AnchorPoint; }
			set { m_localPosition = value - AnchorPoint; }
		}

		internal virtual Vector3 AnchorPoint
		{
			get { return Vector3.zero; }
		}

		public Quaternion localRotation
		{
			get { return m_localRotation; }
			set { m_localRotation = value; }
		}

		public Vector3 localScale
		{
			get { return m_localScale; }
			set { m_localScale = value; }
		}

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
			set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		internal Quaternion rotation
		{
			get { return m_parent == null ? m_localRotation : Quaternion.Multiply(m_parent.rotation, m_localRotation); }
		}

		internal void SetRotation(Quaternion value)
		{
			m_localRotation = m_parent == null ? value : Quaternion.Multiply(Quaternion.Inverse(m_parent.rotation), value);
		}

		public Vector3 lossyScale
		{
			get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 local = Quaternion.Rotate(m_localRotation, Vector3.Scale(m_localScale, point)) + localPosition;
			return m_parent == null ? local : m_parent.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = m_parent == null ? point : m_parent.InverseTransformPoint(point);
			p = Quaternion.Rotate(Quaternion.Inverse(m_localRotation), p - localPosition);
			return new Vector3(Div(p.x, m_localScale.x), Div(p.y, m_localScale.y), Div(p.z, m_localScale.z));
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			m_localRotation = Quaternion.Multiply(m_localRotation, Quaternion.Euler(xAngle, yAngle, zAngle));
		}

		public void Rotate(Vector3 axis, float angle)
		{
			m_localRotation = Quaternion.Multiply(m_localRotation, Quaternion.AngleAxis(angle, axis));
		}

		// Moves this transform's state (and children) over to another transform on the same GameObject.
		internal void ReplaceWith(Transform other)
		{
			other.CopyLocal(this);
			other.m_parent = m_parent;
			if (m_parent != null)
				m_parent.m_children[m_parent.m_children.IndexOf(this)] = other;
			foreach (Transform child in m_children)
			{
				child.m_parent = other;
				other.m_children.Add(child);
			}
			m_children.Clear();
			m_parent = null;
			m_destroyed = true;
		}

		internal virtual void CopyLocal(Transform from)
		{
			m_localPosition = from.m_localPosition;
			m_localRotation = from.m_localRotation;
			m_localScale = from.m_localScale;
		}
	}

	public sealed class RectTransform : Transform
	{
		Vector2 m_sizeDelta = new Vector2(100f, 100f);
		Vector2 m_anchorMin = new Vector2(0.5f, 0.5f);
		Vector2 m_anchorMax = new Vector2(0.5f, 0.5f);
		Vector2 m_pivot = new Vector2(0.5f, 0.5f);

		internal RectTransform()
		{
		}

		public Vector2 sizeDelta
		{
			get { return m_sizeDelta; }
			set { m_sizeDelta = value; }
		}

		public Vector2 anchorMin
		{
			get { return m_anchorMin; }
			set { m_anchorMin = value; }
		}

		public Vector2 anchorMax
		{
			get { return m_anchorMax; }
			set { m_anchorMax = value; }
		}

		public Vector2 pivot
		{
			get { return m_pivot; }
			set { m_pivot = value; }
		}

		// Size from the parent's rect and the anchors, plus sizeDelta; placed around the pivot.
		public Rect rect
		{
			get
			{
				Vector2 parentSize = Vector2.zero;
				RectTransform p = parent as RectTransform;
				if (p != null)
					parentSize = p.rect.size;
				Vector2 size = Vector2.Scale(parentSize, m_anchorMax - m_anchorMin) + m_sizeDelta;
				return new Rect(-m_pivot.x * size.x, -m_pivot.y * size.y, size.x, size.y);
			}
		}

		Vector2 anchoredPosition
		{
			get { return new Vector2(m_localPosition.x, m_localPosition.y); }
			set { m_localPosition = new Vector3(value.x, value.y, m_localPosition.z); }
		}

		// The point between the anchors (placed by the pivot) in the parent's rect, kept as the parent's rect changes.
		internal override Vector3 AnchorPoint
		{
			get
			{
				RectTransform p = parent as RectTransform;
				if (p == null)
					return Vector3.zero;
				Rect r = p.rect;
				Vector2 a = Vector2.Scale(r.size, m_anchorMin + Vector2.Scale(m_anchorMax - m_anchorMin, m_pivot) - new Vector2(0.5f, 0.5f)) + r.center;
				return new Vector3(a.x, a.y, 0f);
			}
		}

		public Vector2 offsetMin
		{
			get { return anchoredPosition - Vector2.Scale(m_sizeDelta, m_pivot); }
			set
			{
				Vector2 offset = value - offsetMin;
				m_sizeDelta -= offset;
				anchoredPosition += Vector2.Scale(offset, Vector2.one - m_pivot);
			}
		}

		public Vector2 offsetMax
		{
			get { return anchoredPosition + Vector2.Scale(m_sizeDelta, Vector2.one - m_pivot); }
			set
			{
				Vector2 offset = value - offsetMax;
				m_sizeDelta += offset;
				anchoredPosition += Vector2.Scale(offset, m_pivot);
			}
		}

		internal override void CopyLocal(Transform from)
		{
			base.CopyLocal(from);
			RectTransform rt = from as RectTransform;
			if (rt == null)
				return;
			m_sizeDelta = rt.m_sizeDelta;
			m_anchorMin = rt.m_anchorMin;
			m_anchorMax = rt.m_anchorMax;
			m_pivot = rt.m_pivot;
		}
	}
}
