// Stand-in for UnityEngine (Unity engine): Resources and the asset types (TextAsset, Sprite, Texture2D, Material, Shader, AudioClip, ScriptableObject).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string[] s_textExtensions = { ".txt", ".xml", ".json", ".bytes", ".csv" };
		static readonly Dictionary<string, Func<GameObject>> s_prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Func<Object>> s_assetBuilders = new Dictionary<string, Func<Object>>();
		static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();
		static string s_root;

		// The host says how to build the prefab at a Resources path. The builder runs once, at the first Load,
		// and the GameObjects it makes are a template: not in the scene, never awoken; Instantiate copies it.
		public static void RegisterPrefab(string path, Func<GameObject> build)
		{
			s_prefabBuilders[path] = build;
			s_prefabs.Remove(path);
		}

		// The host says how to make another asset (a ScriptableObject) at a Resources path; made once, at the first Load.
		public static void RegisterAsset(string path, Func<Object> build)
		{
			s_assetBuilders[path] = build;
			s_assets.Remove(path);
		}

		static GameObject LoadPrefab(string path)
		{
			GameObject prefab;
			if (s_prefabs.TryGetValue(path, out prefab))
				return prefab;
			Func<GameObject> build;
			if (!s_prefabBuilders.TryGetValue(path, out build))
				return null;
			bool building = GameObject.s_buildingAssets;
			GameObject.s_buildingAssets = true;
			try
			{
				prefab = build();
			}
			finally
			{
				GameObject.s_buildingAssets = building;
			}
			s_prefabs[path] = prefab;
			return prefab;
		}

		// The folder named by the GAME_RESOURCES_PATH setting, else src/Assets/Resources found above the
		// working folder or the program's folder.
		static string Root
		{
			get
			{
				if (s_root == null)
				{
					string path = Environment.GetEnvironmentVariable("GAME_RESOURCES_PATH");
					if (string.IsNullOrEmpty(path))
						path = FindUp(Directory.GetCurrentDirectory()) ?? FindUp(AppContext.BaseDirectory) ?? "";
					s_root = path;
				}
				return s_root;
			}
		}

		static string FindUp(string dir)
		{
			for (; dir != null; dir = Path.GetDirectoryName(dir))
			{
				string candidate = Path.Combine(dir, "src", "Assets", "Resources");
				if (Directory.Exists(candidate))
					return candidate;
			}
			return null;
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		// Registered prefabs (or a component on their root); text files become TextAssets;
		// sprites, textures and clips are blank placeholders named after the path.
		static Object Load(string path, Type type)
		{
			if (type.IsAssignableFrom(typeof(GameObject)) || type.IsSubclassOf(typeof(Component)))
			{
				GameObject prefab = LoadPrefab(path);
				if (prefab != null && type.IsInstanceOfType(prefab))
					return prefab;
				if (prefab != null)
					foreach (Component c in prefab.m_components)
						if (type.IsInstanceOfType(c))
							return c;
			}
			Func<Object> buildAsset;
			if (s_assetBuilders.TryGetValue(path, out buildAsset))
			{
				Object asset;
				if (!s_assets.TryGetValue(path, out asset))
					s_assets[path] = asset = buildAsset();
				if (type.IsInstanceOfType(asset))
					return asset;
			}
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				TextAsset text = LoadText(path);
				if (text != null || type == typeof(TextAsset))
					return text;
			}
			if (type == typeof(Sprite))
				return new Sprite { name = Path.GetFileName(path) };
			if (type == typeof(Texture2D))
				return new Texture2D(2, 2) { name = Path.GetFileName(path) };
			if (type == typeof(AudioClip))
				return new AudioClip { name = Path.GetFileName(path) };
			if (type == typeof(Audio.AudioMixer))
				return new Audio.AudioMixer { name = Path.GetFileName(path) };
			return null;
		}

		static TextAsset LoadText(string path)
		{
			if (Root.Length == 0)
				return null;
			foreach (string ext in s_textExtensions)
			{
				string file = Path.Combine(Root, path + ext);
				if (File.Exists(file))
					return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			}
			return null;
		}

		// Text assets in the folder; clips are blank placeholders named after the (empty) .wav files in the folder;
		// other asset kinds have no files here.
		public static T[] LoadAll<T>(string path) where T : Object
		{
			List<T> result = new List<T>();
			string dir = Path.Combine(Root, path);
			if (Root.Length > 0 && Directory.Exists(dir) && typeof(T).IsAssignableFrom(typeof(TextAsset)))
			{
				foreach (string file in Directory.GetFiles(dir))
				{
					if (Array.IndexOf(s_textExtensions, Path.GetExtension(file)) >= 0)
						result.Add((T)(Object)new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) });
				}
			}
			if (Root.Length > 0 && Directory.Exists(dir) && typeof(T) == typeof(AudioClip))
			{
				foreach (string file in Directory.GetFiles(dir, "*.wav"))
					result.Add((T)(Object)new AudioClip { name = Path.GetFileNameWithoutExtension(file) });
			}
			return result.ToArray();
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	public class TextAsset : Object
	{
		readonly string m_text;

		internal TextAsset(string text)
		{
			m_text = text;
		}

		public string text
		{
			get { return m_text; }
		}
	}

	public sealed class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { name = texture == null ? null : texture.name };
		}
	}

	// Holds the encoded image bytes it was given; pixels are not decoded beyond the PNG size.
	public sealed class Texture2D : Object
	{
		int m_width;
		int m_height;
		byte[] m_png;

		public Texture2D(int width, int height)
		{
			m_width = width;
			m_height = height;
		}

		public int width
		{
			get { return m_width; }
		}

		public int height
		{
			get { return m_height; }
		}

		// Takes a PNG: reads its size from the IHDR chunk.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
				return false;
			m_width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			m_height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			m_png = data;
			return true;
		}

		// The loaded PNG, or a transparent PNG of this size.
		public byte[] EncodeToPNG()
		{
			if (m_png != null)
				return m_png;
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + m_width * 4];
				for (int y = 0; y < m_height; y++)
					z.Write(row, 0, row.Length);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			WriteInt(ihdr, 0, m_width);
			WriteInt(ihdr, 4, m_height);
			ihdr[8] = 8;
			ihdr[9] = 6;
			WriteChunk(png, "IHDR", ihdr);
			WriteChunk(png, "IDAT", raw.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void WriteInt(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		static void WriteChunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			WriteInt(head, 0, data.Length);
			for (int i = 0; i < 4; i++)
				head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8; i++)
				crc = Crc(crc, head[i]);
			foreach (byte b in data)
				crc = Crc(crc, b);
			byte[] tail = new byte[4];
			WriteInt(tail, 0, (int)~crc);
			s.Write(tail, 0, 4);
		}

		static uint Crc(uint crc, byte b)
		{
			crc ^= b;
			for (int k = 0; k < 8; k++)
				crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			return crc;
		}
	}

	public class Material : Object
	{
		public Shader shader { get; set; }
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();

		// One shader object per name.
		public static Shader Find(string name)
		{
			Shader s;
			if (!s_shaders.TryGetValue(name, out s))
			{
				s = new Shader { name = name };
				s_shaders[name] = s;
			}
			return s;
		}
	}

	public sealed class AudioClip : Object
	{
		// Blank clips last no time.
		public float length
		{
			get { return 0f; }
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)Activator.CreateInstance(typeof(T), true);
		}
	}

	public interface ISerializationCallbackReceiver
	{
		void OnBeforeSerialize();

		void OnAfterDeserialize();
	}
}
