using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines for code that is not a MonoBehaviour, on a GameObject of its own that lives across scenes.
/// </summary>
public static class CoroutineHelper
{
	private static CoroutineRunner _runner;

	private static CoroutineRunner Runner
	{
		get
		{
			if (_runner == null)
			{
				GameObject gameObject = new GameObject("CoroutineHelper");
				Object.DontDestroyOnLoad(gameObject);
				_runner = gameObject.AddComponent<CoroutineRunner>();
			}
			return _runner;
		}
	}

	public static Coroutine Start(IEnumerator routine)
	{
		return Runner.StartCoroutine(routine);
	}

	public static void Stop(IEnumerator routine)
	{
		if (_runner != null)
		{
			_runner.StopCoroutine(routine);
		}
	}

	private class CoroutineRunner : MonoBehaviour
	{
	}
}
