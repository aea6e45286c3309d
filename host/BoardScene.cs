// The Board scene and the board's prefabs, holding only the GameObjects and components the code looks up.
using UnityEngine;

public static class BoardScene
{
	public static void Register()
	{
	}

	// A tap on the board cell, as the player's finger would give it.
	public static void Tap(int column, int row)
	{
	}
}
