using System;
using UnityEngine;

/// <summary> Contains some reusable methods to help randomization in the board. </summary>
class BoardRandomHelper
{
    /// <summary>
    /// One shared generator for the whole board, seeded once.
    /// </summary>
    private static readonly System.Random Randomizer = new System.Random();

    public static int GetRandomInt(int maxValue)
    {
        // Returns a value in [0, maxValue). A negative maxValue throws.
        return Randomizer.Next(maxValue);
    }

    public static float GetRandomFloat()
    {
        // Returns a value in [0, 1).
        return (float)Randomizer.NextDouble();
    }
}
