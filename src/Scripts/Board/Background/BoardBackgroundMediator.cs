/*
 * Sets the board background once the board is ready. OnRegister subscribes to BoardReadySignal.
 * The handler looks up the episode background path for the current balancing level id. A non-empty
 * backgroundOverride replaces that path. The sprite is then loaded through ResourcesService and
 * passed to the view.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class BoardBackgroundMediator : Mediator
{
	[Inject]
	public BoardBackgroundView View { get; set; }

	[Inject]
	public BoardDataModel BoardDataModel { get; set; }

	[Inject]
	public IEpisodesModel EpisodesModel { get; set; }

	[Inject]
	public IResourcesService ResourcesService { get; set; }

	[Inject]
	public BoardReadySignal BoardReadySignal {get; set;}

	public override void OnRegister ()
	{
		BoardReadySignal.AddListener (LoadEpisodeData);
	}

	private void LoadEpisodeData()
	{
		string episodeBackgroundLocation = EpisodesModel.GetEpisodeBoardBackgroundByLevelOrdinal (BoardDataModel.BalancingBoard.BalancingLevelVo.Id);
		if (!string.IsNullOrEmpty (BoardDataModel.backgroundOverride)) {
			// For example, an override of "X" loads "Board/Backgrounds/X" instead of the episode's
			// path.
			episodeBackgroundLocation = "Board/Backgrounds/" + BoardDataModel.backgroundOverride;
		}
		Sprite backgroundSprite = ResourcesService.Get<Sprite>(episodeBackgroundLocation);
		View.UpdateBackground(backgroundSprite);
	}
}
