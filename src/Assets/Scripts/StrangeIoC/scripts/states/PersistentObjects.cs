using UnityEngine;

public static class PersistentObjects
{
	// A scene started on its own gets the app-wide objects the Root scene would have made
	public static void Create()
	{
		if (Object.FindObjectOfType<PuzzlerRootContextView>() == null)
		{
			new GameObject("PuzzlerRootContext").AddComponent<PuzzlerRootContextView>();
		}

		GameStatesManager.GetInstance();
	}
}
