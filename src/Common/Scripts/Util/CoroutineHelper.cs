using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines for code that is not a MonoBehaviour, on a GameObject of its own that lives across scenes.
/// </summary>
public static class CoroutineHelper
{
	public static Coroutine Start(IEnumerator routine)
	{
		return CoroutineRunner.Instance.StartCoroutine(routine);
	}

	public static void Stop(IEnumerator routine)
	{
		CoroutineRunner.Instance.StopCoroutine(routine);
	}

	private class CoroutineRunner : Singleton<CoroutineRunner>
	{
	}
}
