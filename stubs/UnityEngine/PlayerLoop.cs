// Stand-in only: the host's entry point into the Unity stand-in's player loop (no Unity API).
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		// Frames run so far; coroutines use it to wait for the next frame.
		internal static int s_frameCount;

		// Set when the game calls Application.Quit.
		public static bool QuitRequested
		{
			get { return Application.s_quitRequested; }
		}

		// Input.GetKeyDown(key) is true during the next frame.
		public static void PressKey(KeyCode key)
		{
			Input.s_keysPressed.Add(key);
		}

		// One frame: time moves on, scene loads asked for run, Start for new behaviours, Update, coroutines,
		// LateUpdate, tweens, end-of-frame coroutines, then what Destroy was called on is destroyed.
		public static void Frame(float deltaTime)
		{
			s_frameCount++;
			Time.Advance(deltaTime);
			Input.s_keysDown.Clear();
			Input.s_keysDown.UnionWith(Input.s_keysPressed);
			Input.s_keysPressed.Clear();

			SceneManager.RunPendingLoads();
			RunStarts();
			foreach (MonoBehaviour mb in MonoBehaviour.s_live.ToArray())
				if (mb.m_started && mb.Runs)
					MonoBehaviour.CallMethod(mb, "Update");
			Coroutine.StepAll(false);
			foreach (MonoBehaviour mb in MonoBehaviour.s_live.ToArray())
				if (mb.m_started && mb.Runs)
					MonoBehaviour.CallMethod(mb, "LateUpdate");
			DG.Tweening.DOTween.Step(Time.deltaTime);
			Coroutine.StepAll(true);
			Object.DestroyPending();
			Input.s_keysDown.Clear();
		}

		// Start runs once on each enabled, active behaviour before its first Update; behaviours made by a Start get theirs too.
		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour mb in MonoBehaviour.s_live.ToArray())
				{
					if (mb.m_started || !mb.Runs)
						continue;
					mb.m_started = true;
					any = true;
					MonoBehaviour.CallMethod(mb, "Start");
				}
			}
		}

		// Destroys every GameObject (OnDisable / OnDestroy run as when the player quits) and clears the loop's state:
		// coroutines, pending destroys, tweens, loaded scenes, time, input. Registered scene builders and prefabs stay;
		// PlayerPrefs stay in their file.
		public static void Reset()
		{
			foreach (GameObject go in GameObject.s_all.ToArray())
				if (!go.m_destroyed && go.transform.parent == null)
					Object.DestroyImmediate(go);
			foreach (GameObject go in GameObject.s_all.ToArray())
				Object.DestroyImmediate(go);
			GameObject.s_all.Clear();
			MonoBehaviour.s_live.Clear();
			Coroutine.s_running.Clear();
			Object.s_toDestroy.Clear();
			DG.Tweening.DOTween.Live.Clear();
			SceneManager.Reset();
			Time.s_time = 0;
			Time.s_deltaTime = 0f;
			Time.timeScale = 1f;
			s_frameCount = 0;
			Input.s_keysDown.Clear();
			Input.s_keysPressed.Clear();
			Application.s_quitRequested = false;
		}
	}
}
