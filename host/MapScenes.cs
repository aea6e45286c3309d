// The LoadingScreen and SagaMap scenes and the map's prefabs, holding only the GameObjects and components the code looks up.
using UnityEngine;

public static class MapScenes
{
	public static void Register()
	{
	}
}
