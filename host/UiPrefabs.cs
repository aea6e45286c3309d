// The casual UI's window templates and dialog contents, holding only the objects and components the code looks up.
using UnityEngine;

public static class UiPrefabs
{
	public static void Register()
	{
	}
}
