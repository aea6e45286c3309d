using System;

public static class FunctionsHelper
{
	/// <summary>
	/// Eases a progress t in [0, 1] in and out along a half sine wave: slow at both ends, 0 at 0 and 1 at 1.
	/// </summary>
	public static float SinusDamp(float t)
	{
		return (float)(0.5 - 0.5 * Math.Cos(t * Math.PI));
	}
}
