// Stand-in for UnityEngine (Unity engine): Camera, Canvas, CanvasGroup, renderers, colliders, Animator, Color and Bounds (state only; nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public bool orthographic { get; set; } = true;

		// Half the view height in world units (orthographic) and the vertical view angle (perspective).
		internal float m_orthographicSize = 5f;
		internal float m_fieldOfView = 60f;

		// The first enabled camera tagged "MainCamera" in the active scene.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled)
						return c;
				}
				return null;
			}
		}

		// Pixel position (z: distance in front of the camera) to world position.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfHeight = orthographic
				? m_orthographicSize
				: position.z * (float)Math.Tan(m_fieldOfView * Mathf.Deg2Rad / 2f);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 local = new Vector3(
				(position.x / Screen.width * 2f - 1f) * halfWidth,
				(position.y / Screen.height * 2f - 1f) * halfHeight,
				position.z);
			return transform.position + Quaternion.Rotate(transform.rotation, local);
		}
	}

	public sealed class Canvas : Behaviour
	{
		public Camera worldCamera { get; set; }

		public int sortingOrder { get; set; }

		// Layout is not computed here, so there is nothing to bring up to date.
		public static void ForceUpdateCanvases()
		{
		}
	}

	public sealed class CanvasGroup : Component
	{
		public float alpha { get; set; } = 1f;

		public bool interactable { get; set; } = true;

		public bool blocksRaycasts { get; set; } = true;
	}

	public sealed class Animator : Behaviour
	{
		// Parameters last set by the code; no state machine runs here.
		internal readonly Dictionary<string, bool> m_bools = new Dictionary<string, bool>();
		internal readonly HashSet<string> m_triggers = new HashSet<string>();

		public void SetBool(string name, bool value)
		{
			m_bools[name] = value;
		}

		public void SetTrigger(string name)
		{
			m_triggers.Add(name);
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;

		public int sortingOrder { get; set; }

		public string sortingLayerName { get; set; } = "Default";

		// No mesh here: a unit box at the transform, scaled with it.
		public Bounds bounds
		{
			get { return new Bounds(transform.position, transform.lossyScale); }
		}

		Material[] m_materials;

		// The renderer's own materials (one, made on first use).
		public Material[] materials
		{
			get
			{
				if (m_materials == null)
					m_materials = new Material[] { new Material() };
				return m_materials;
			}
		}

		public Material material
		{
			get { return materials[0]; }
		}

		internal MaterialPropertyBlock m_propertyBlock;

		public void SetPropertyBlock(MaterialPropertyBlock properties)
		{
			m_propertyBlock = properties;
		}
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public sealed class MeshRenderer : Renderer
	{
	}

	public sealed class SkinnedMeshRenderer : Renderer
	{
	}

	public sealed class MaterialPropertyBlock
	{
		readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();

		public void Clear()
		{
			m_floats.Clear();
		}

		public void SetFloat(string name, float value)
		{
			m_floats[name] = value;
		}
	}

	public sealed class BoxCollider : Component
	{
		public bool enabled { get; set; } = true;

		public Vector3 size { get; set; } = Vector3.one;
	}

	public struct Bounds
	{
		Vector3 m_center;
		Vector3 m_size;

		internal Bounds(Vector3 center, Vector3 size)
		{
			m_center = center;
			m_size = size;
		}

		public Vector3 size
		{
			get { return m_size; }
		}

		public Vector3 min
		{
			get { return m_center - m_size * 0.5f; }
		}
	}

	public static class RectTransformUtility
	{
		// Box around the child's rect corners, in the root's local space.
		public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
		{
			RectTransform rt = child as RectTransform;
			Rect r = rt != null ? rt.rect : new Rect(0f, 0f, 0f, 0f);
			Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			Vector3 hi = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			float[] xs = { r.center.x - r.width / 2f, r.center.x + r.width / 2f };
			float[] ys = { r.center.y - r.height / 2f, r.center.y + r.height / 2f };
			foreach (float x in xs)
			{
				foreach (float y in ys)
				{
					Vector3 p = root.InverseTransformPoint(child.TransformPoint(new Vector3(x, y, 0f)));
					lo = new Vector3(Math.Min(lo.x, p.x), Math.Min(lo.y, p.y), Math.Min(lo.z, p.z));
					hi = new Vector3(Math.Max(hi.x, p.x), Math.Max(hi.y, p.y), Math.Max(hi.z, p.z));
				}
			}
			return new Bounds((lo + hi) * 0.5f, hi - lo);
		}
	}

	public struct Color
	{
		internal float r;
		internal float g;
		internal float b;
		public float a;

		internal Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color(float r, float g, float b) : this(r, g, b, 1f)
		{
		}

		public static Color white
		{
			get { return new Color(1f, 1f, 1f, 1f); }
		}
	}
}
