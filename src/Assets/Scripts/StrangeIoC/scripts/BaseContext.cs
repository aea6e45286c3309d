using strange.extensions.context.impl;
using UnityEngine;

public class BaseContext : MVCSContext
{
	public BaseContext(MonoBehaviour view) : base(view, true)
	{
	}

	protected override void mapBindings()
	{
		commandBinder.Bind<StartSignal>();
	}

	public override void Launch()
	{
		injectionBinder.GetInstance<StartSignal>().Dispatch();
	}
}
