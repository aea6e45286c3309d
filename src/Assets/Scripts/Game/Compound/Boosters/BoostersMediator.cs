/*
 * Connects the booster bar to BoostersManager: clicks arm, disarm or buy boosters, and
 * UpdateBoosterStateSignal from the manager becomes view updates. Listeners added in OnRegister
 * are removed again in OnRemove.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

public class BoostersMediator : Mediator
{
	[Inject]
	public BoostersView View { get; set; }

	[Inject]
	public IBoostersManager BoostersManager { get; set; }
	
	[Inject]
	public UpdateBoosterStateSignal UpdateBoosterStateSignal { get; set; }

    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    [Inject]
    public IPlayerDataModel PlayerDataModel { get; set; }

	[Inject]
	public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }

	[Inject]
	public GameStateModelUpdatedSignal GameStateModelUpdatedSignal { get; set; }

	public override void OnRegister()
	{
		View.BoosterClickedSignal.AddListener(OnBoosterClicked);
		View.BoosterAddClickedSignal.AddListener(OnBoosterAddClicked);
		UpdateBoosterStateSignal.AddListener(UpdateBoosterState);
		GameStateModelUpdatedSignal.AddListener(OnGameStateModelUpdated);
	}

	public override void OnRemove()
	{
		View.BoosterClickedSignal.RemoveListener(OnBoosterClicked);
		View.BoosterAddClickedSignal.RemoveListener(OnBoosterAddClicked);
		UpdateBoosterStateSignal.RemoveListener(UpdateBoosterState);
		GameStateModelUpdatedSignal.RemoveListener(OnGameStateModelUpdated);
	}

	// Boosters bought in play: the board shows their new counts
	private void OnGameStateModelUpdated(GameStateModelUpdateEnum update)
	{
		if (update == GameStateModelUpdateEnum.Boosters)
		{
			BoostersManager.Init();
		}
	}

	/// <summary>
	/// Arms the booster only when board interaction is allowed and the toggle is now on. Any other
	/// click disarms it, including an on toggle while interaction is blocked.
	/// </summary>
	private void OnBoosterClicked(BoosterKindEnum boosterKind, bool isOn)
	{
		PlaySoundEffectSignal.Dispatch(new PlaySoundVo("UI_Generic", 0f, false));

        if (BoardDataModel.InteractionEnabled && (bool)isOn)
		{
			BoostersManager.ActivateBooster(boosterKind);
		}
		else
		{
			BoostersManager.DeactivateBooster(boosterKind);
		}
	} 

	/// <summary>
	/// With stock left, the plus button just switches the toggle on. With none, it opens the
	/// purchase dialog with no callback to wait for.
	/// </summary>
	private void OnBoosterAddClicked(BoosterKindEnum boosterKind)
	{
		var booster = PlayerDataModel.Boosters[boosterKind];
		if (booster.Count > 0)
		{
			View.SetToggle(boosterKind, true);
		}
		else
		{
			BoostersManager.BuyBooster(boosterKind, null);
		}
	}

	/// <summary>
	/// Null fields leave the view as it is. A count above zero shows as its number and zero shows
	/// as a plus: 3 gives "3", 0 gives "+".
	/// </summary>
	private void UpdateBoosterState(BoosterStateVO state)
	{
		string text = null;
		bool? enabled = state.Enabled;

		if (state.Count != null)
		{
			text = (state.Count != null && (int)state.Count > 0) ? state.Count.ToString() : "+";
		}

		View.SetBoosterState(state.Kind, state.IsOn, text, enabled);
	}
}
