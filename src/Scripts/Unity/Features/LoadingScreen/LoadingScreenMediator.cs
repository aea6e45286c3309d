/*
 * Ties the loading screen view to scene loading progress and picks one hint to show, localising
 * its text and loading its sprite.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class LoadingScreenMediator : Mediator
{
	[Inject]
	public LoadingScreenView View { get; set; }

	[Inject]
	public ILoadingHintLoader LoadingHintLoader { get; set; }

	[Inject]
	public IResourcesService ResourcesService { get; set; }

	public override void OnRegister()
	{
		base.OnRegister();
		SceneLoader.GetInstance().OnLoadingProgress += OnOnLoadingProgress;
		HintDataVo hintDataVo = LoadingHintLoader.LoadHintData();
		View.SetHintText(Localize.Text(hintDataVo.textId, null));
		Sprite sprite = ResourcesService.Get<Sprite>(hintDataVo.spritePath);
		View.SetHintImage(sprite);
	}

	/// <summary>
	/// Unsubscribes from the scene loader so that progress events stop reaching this mediator after
	/// it is removed.
	/// </summary>
	public override void OnRemove()
	{
		base.OnRemove();
		SceneLoader.GetInstance().OnLoadingProgress -= OnOnLoadingProgress;
	}

	private void OnOnLoadingProgress(float progress)
	{
		View.UpdateProgress(progress);
	}
}
