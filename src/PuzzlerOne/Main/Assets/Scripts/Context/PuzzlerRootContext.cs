using Core;
using UnityEngine;

public class PuzzlerRootContext : BaseContext
{
	private static PuzzlerRootContext _instance = null;

	public static PuzzlerRootContext Instance { get { return _instance; } }

	public PuzzlerRootContext(MonoBehaviour view) : base(view)
	{
	}

	public static PuzzlerRootContext Instantiate(MonoBehaviour view)
	{
		_instance = new PuzzlerRootContext(view);
		return _instance;
	}

	protected override void mapBindings()
	{
		base.mapBindings();

		// Modularity (module and service manager) exists from the start, so modules can be installed
		Modularity.GetModuleManager();

		MapStartSignal();
	}

	private void MapStartSignal()
	{
		commandBinder.GetBinding<StartSignal>()
			.To<OffersConfig>()
			.InSequence();
	}
}
