/*
 * Sets up dependency bindings for the loading screen: the episodes model and XML hint loader as
 * singletons, a resources service, and the pairing of view to mediator.
 */
using UnityEngine;

public class LoadingScreenContext : BaseContext
{
	public LoadingScreenContext(MonoBehaviour view)
		: base(view)
	{
	}

	public override void OnRemove()
	{
		base.OnRemove();
	}

	/// <summary>
	/// The base bindings run first, then this screen's own.
	/// </summary>
	protected override void mapBindings()
	{
		base.mapBindings();
		MapModels();
		MapHelpers();
		MapFactories();
		MapMediators();
	}

	private void MapModels()
	{
		injectionBinder.Bind<IEpisodesModel>().To<EpisodesModel>().ToSingleton();
	}

	private void MapHelpers()
	{
		injectionBinder.Bind<ILoadingHintLoader>().To<XmlLoadingHintLoader>().ToSingleton();
	}

	private void MapFactories()
	{
		// Binds a resources service only when no binding exists yet, so an earlier binding is
		// kept.
		if (injectionBinder.GetBinding<IResourcesService>() == null)
		{
			injectionBinder.Bind<IResourcesService>().To<ResourcesService>().ToSingleton();
		}
	}

	private void MapMediators()
	{
		mediationBinder.Bind<LoadingScreenView>().To<LoadingScreenMediator>();
	}
}
