// Stand-in for UnityEngine.SceneManagement (Unity engine): SceneManager loads scenes by running the builder the host registered under the scene name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public struct Scene
	{
		internal Scene(string name)
		{
			this.name = name;
		}

		public string name { get; }
	}

	public static class SceneManager
	{
		// A loaded scene: its name and the root GameObjects its builder made.
		sealed class LoadedScene
		{
			public string Name;
			public List<GameObject> Roots;
		}

		// A load asked for and not yet run.
		sealed class PendingLoad
		{
			public string Name;
			public LoadSceneMode Mode;
			public AsyncOperation Operation;
		}

		static readonly Dictionary<string, Action> s_builders = new Dictionary<string, Action>();
		static readonly List<LoadedScene> s_loaded = new List<LoadedScene>();
		static readonly List<PendingLoad> s_pending = new List<PendingLoad>();
		static LoadedScene s_active;

		// The host says how to build a scene: the builder makes the scene's GameObjects.
		// A scene with no builder loads empty.
		public static void RegisterScene(string sceneName, Action builder)
		{
			s_builders[sceneName] = builder;
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return LoadSceneAsync(sceneName, LoadSceneMode.Single);
		}

		// The load runs at the start of the next frame; the operation is done from then on.
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			AsyncOperation op = new AsyncOperation();
			s_pending.Add(new PendingLoad { Name = sceneName, Mode = mode, Operation = op });
			return op;
		}

		// Runs the loads asked for before this frame (called by the player loop).
		internal static void RunPendingLoads()
		{
			PendingLoad[] pending = s_pending.ToArray();
			s_pending.Clear();
			foreach (PendingLoad load in pending)
			{
				Load(load.Name, load.Mode);
				load.Operation.progress = 1f;
				load.Operation.isDone = true;
			}
		}

		// Single first unloads every loaded scene and destroys every other root GameObject (objects kept by
		// DontDestroyOnLoad stay), then the builder runs; the GameObjects it leaves at the root belong to the new scene.
		static void Load(string sceneName, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
			{
				s_loaded.Clear();
				s_active = null;
				foreach (GameObject go in GameObject.s_all.ToArray())
					if (go != null && go.transform.parent == null && !go.m_dontDestroyOnLoad)
						Object.DestroyImmediate(go);
			}

			HashSet<GameObject> before = new HashSet<GameObject>(GameObject.s_all);
			Action builder;
			if (s_builders.TryGetValue(sceneName, out builder) && builder != null)
				builder();

			LoadedScene scene = new LoadedScene { Name = sceneName, Roots = new List<GameObject>() };
			foreach (GameObject go in GameObject.s_all)
				if (!before.Contains(go) && go.transform.parent == null)
					scene.Roots.Add(go);
			s_loaded.Add(scene);
			if (mode == LoadSceneMode.Single || s_active == null)
				s_active = scene;
		}

		public static Scene GetActiveScene()
		{
			return new Scene(s_active != null ? s_active.Name : "");
		}

		public static void UnloadScene(string sceneName)
		{
			LoadedScene scene = s_loaded.Find(s => s.Name == sceneName);
			if (scene != null)
				Unload(scene);
		}

		static void Unload(LoadedScene scene)
		{
			foreach (GameObject go in scene.Roots)
				if (go != null && !go.m_dontDestroyOnLoad && go.transform.parent == null)
					Object.DestroyImmediate(go);
			s_loaded.Remove(scene);
			if (s_active == scene)
				s_active = s_loaded.Count > 0 ? s_loaded[0] : null;
		}

		// Forgets loaded and pending scenes; the registered builders stay.
		internal static void Reset()
		{
			s_loaded.Clear();
			s_pending.Clear();
			s_active = null;
		}
	}
}
