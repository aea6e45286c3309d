/*
 * Scene entry point that creates the loading screen context on Awake.
 */
using strange.extensions.context.impl;

public class LoadingScreenBootstrap : ContextView
{
	private void Awake()
	{
		context = new LoadingScreenContext(this);
	}
}
