/*
 * Switches Unity scenes through one shared loader. Each load runs as a coroutine that can show a
 * loading scene, unloads the scenes queued by UnloadScene, then adds the target scene additively
 * while reporting progress. Afterwards it runs the callback and hides the loading screen again.
 * The Loading flag and CurrentSceneName follow that coroutine, and deferred unloads stay queued
 * until the next load begins.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;

using strange.extensions.mediation.impl;

public class SceneConstants
{
	public const string SagaMap = "SagaMap";
	public const string Board = "Board";
	public const string Loading = "LoadingScreen";
	public const string Root = "Root";
}

public class SceneLoader
{
	/// <summary>
	/// Created on the first GetInstance call; every caller then shares the same loading screen,
	/// flag and unload queue.
	/// </summary>
	private static SceneLoader _instance = null;

	private GameObject _loadingScreen = null;
	private bool _loading = false;

	private string _currentSceneName;

	/// <summary>
	/// Starts with an empty handler so progress can be raised without a null check when nobody
	/// listens.
	/// </summary>
	public event System.Action<float> OnLoadingProgress = delegate(float progress) {};
	
	private List<string> _scenesToUnload = new List<string>();

	public bool Loading
	{
		get
		{
			return _loading;
		}
	}

	public string CurrentSceneName
	{
		get
		{
			return _currentSceneName;
		}
	}

	public static SceneLoader GetInstance()
	{
		if (_instance == null)
		{
			_instance = new SceneLoader();
		}
		
		return _instance;
	}

	public void LoadSceneAsync(string scene)
	{
		CoroutineHelper.Start(LoadScene(scene));
	}

	public void LoadSceneAsync (string scene, System.Action onSuccessCallback, bool withLoader = true)
	{
		CoroutineHelper.Start (LoadScene (scene, onSuccessCallback, withLoader));
	}
		
	private IEnumerator LoadScene (string sceneName, System.Action callback = null, bool withLoader = true)
	{
		_loading = true;
		
		if (withLoader)
		{
			// While the loader is shown, CurrentSceneName reports the loading scene until the
			// target has finished.
			_currentSceneName = SceneConstants.Loading;

			// create loadingscreen only once, show it again otherwise
			if(_loadingScreen == null)
			{
				// Loaded in single mode, so the first load replaces every open scene with the
				// loading scene; later loads reuse the object found below.
				AsyncOperation asyncLoadLoadingScene = SceneManager.LoadSceneAsync(SceneConstants.Loading);
				
				yield return asyncLoadLoadingScene;

				_loadingScreen = GameObject.Find("LoadingScreenContext");
			}
			else
			{
				_loadingScreen.SetActive(true);
			}
		}

		// unload queued scenes - scenes are loaded additively
		UnloadSceneQueue();
		
		// Additive loads do not change the active scene, so the load is skipped only when the
		// target is the active scene itself.
		Scene scene = SceneManager.GetActiveScene();
		if (scene.name != sceneName)
		{
			AsyncOperation asyncLoadScene = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
			while(!asyncLoadScene.isDone)
			{
				OnLoadingProgress (asyncLoadScene.progress);
				yield return null;
			}
		}

		// just to be sure that we end up with 100% progress
		OnLoadingProgress (1);

		// The callback runs before CurrentSceneName changes and, with the loader, before the
		// two-frame wait and the hiding of the loading screen.
		if(callback != null)
		{
			callback();
		}

		_currentSceneName = sceneName;

		if(withLoader)
		{
			yield return null;
			yield return null;	// wait 2 frames to give the environment some time to init
			
			// hide loadingscreen again
			if(_loadingScreen)
			{
				// Reached only while the object still exists; Unity's boolean test treats a
				// destroyed object like null.
				_loadingScreen.SetActive(false);
			}
		}
		_loading = false;
	}
		
	// deferred unload of scenes, done on the next scene load
	public void UnloadScene (string sceneName, bool forceUnload = false)
	{
		// A forced unload happens at once; otherwise the name waits until the next LoadScene calls
		// UnloadSceneQueue, after any loading screen has been shown.
		if (forceUnload)
		{
			SceneManager.UnloadScene (sceneName);
		}
		else
		{
			if (_scenesToUnload == null)
			{
				_scenesToUnload = new List<string> ();
			}
			_scenesToUnload.Add (sceneName);
		}
	}
		
	private void UnloadSceneQueue ()
	{
		if(_scenesToUnload == null || _scenesToUnload.Count <= 0)
		{
			return;
		}
		
		// Entries are unloaded in the order they were queued, and a name queued twice is passed
		// twice.
		for (int i = 0; i < _scenesToUnload.Count; i++) 
		{
			SceneManager.UnloadScene(_scenesToUnload[i]);
		}
		
		// clean scenes list
		_scenesToUnload.Clear ();
	}

	protected void DefaultOnSuccess()
	{

	}
}
