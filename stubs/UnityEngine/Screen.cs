// Stand-in for UnityEngine (Unity engine): Screen and Input; there is no screen, the host drives input.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		// A phone-sized portrait screen.
		public static int width
		{
			get { return 720; }
		}

		public static int height
		{
			get { return 1280; }
		}

		public static float dpi
		{
			get { return 320f; }
		}

		public static Resolution currentResolution
		{
			get { return new Resolution(width, height); }
		}

		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
	}

	public struct Resolution
	{
		int m_width;
		int m_height;

		internal Resolution(int width, int height)
		{
			m_width = width;
			m_height = height;
		}

		public int width
		{
			get { return m_width; }
		}

		public int height
		{
			get { return m_height; }
		}
	}

	public enum ScreenOrientation
	{
		Portrait = 1,
		AutoRotation = 5
	}

	public static class Input
	{
		// Keys pressed during the current frame; the player loop fills it from the keys the host pressed, and clears it.
		internal static readonly HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> s_keysPressed = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return s_keysDown.Contains(key);
		}
	}

	public enum KeyCode
	{
		Escape = 27
	}
}
