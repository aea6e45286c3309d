/*
 * Keeps the first awakened instance as a persistent singleton view that sets a 60 fps target,
 * reports startup time to analytics and binds the root context, creating one if none exists; any
 * later instance destroys its own component at once.
 */
using strange.extensions.context.impl;
using com.elroria.ggLog;

public class PuzzlerRootContextView : ContextView
{
	public PuzzlerRootContextView() : base()
	{
	}

	private static PuzzlerRootContextView _instance = null;

	void Awake()
	{
		if (_instance != null)
		{
			DestroyImmediate (this);
		}
		else
		{
			UnityEngine.Application.targetFrameRate = 60;

			// Seconds since startup times 1000, truncated by the cast: 3.4567 s becomes 3456 ms.
			long loadTime = (long)(UnityEngine.Time.realtimeSinceStartup * 1000);
			UnityEngine.Analytics.Analytics.CustomEvent("Game Startup", new System.Collections.Generic.Dictionary<string, object>
				{
					{ "App Loading Time", loadTime },
				});

			_instance = this;

			if (PuzzlerRootContext.Instance == null)
			{
				context = PuzzlerRootContext.Instantiate(this);
			}
			else
			{
				context = PuzzlerRootContext.Instance;
			}

			DontDestroyOnLoad(this);
		}
    }
}
