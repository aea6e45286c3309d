// The scenes the game's code expects, holding only the GameObjects and components the code looks up.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
	public static void Register()
	{
		SceneManager.RegisterScene("Root", BuildRoot);
	}

	static void BuildRoot()
	{
		new GameObject("PuzzlerRootContext").AddComponent<PuzzlerRootContextView>();
	}
}
