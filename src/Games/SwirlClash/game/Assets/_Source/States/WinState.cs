/*
 * Handles a won level. On entry it reports the win through FinishedLevelSignal, gives back a life,
 * sends the finish request with a true result, plays the win music and opens the win dialog.
 * Closing the dialog dispatches a LEVEL_FINISH dialog trigger whose callback pops this state and
 * either returns to the saga map or loads the next level directly.
 */
using Com.ElroRia.CasualUI;
using Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands;
using strange.extensions.signal.impl;
using UnityEngine.Events;

internal class WinState : InjectableState
{
    public WinState(StackStateMachine<GameStates> stateMachine) : base(GameStates.WinGame, stateMachine)
    {
    }

    [Inject] public INetworkHandler NetworkHandler { get; set; }
    [Inject] public ILevelDataModel LevelDataModel { get; set; }
    [Inject] public GameThemeAudioManager GameThemeAudioManager { get; set; }
    [Inject] public IPlayerDataModel PlayerDataModel { get; set; }

    [Inject] public LoadLevelSignal LoadLevelSignal { get; set; }
    [Inject] public IEpisodesModel EpisodesModel { get; set; }

    [Inject] public FinishedLevelSignal FinishedLevelSignal { get; set; }
    [Inject] public DialogTriggerSignal DialogTriggerSignal { get; set; }
   
    private void CreateDialog()
    {
        OpenDialogVO dialogVo = new OpenDialogVO("WinDialog", new UIWindowPropertyVO(), OnClose);
        CasualUIManager.Instance.CreateWindowFromDescriptor(dialogVo);
    }

    /// <summary>
    /// Same payload as LoseState's request except LevelResult is true.
    /// </summary>
    private void SendFinishLevelRequest()
    {
        NetworkAttachable netAttachable = new NetworkAttachable();
        netAttachable.Add(NetworkAttachments.LevelStars, LevelDataModel.SelectedLevelData.Stars);
        netAttachable.Add(NetworkAttachments.LevelOrder, LevelDataModel.SelectedLevel.Id);
        netAttachable.Add(NetworkAttachments.LevelScore, LevelDataModel.SelectedLevelData.Score);
        netAttachable.Add(NetworkAttachments.LevelResult, true);
        NetworkHandler.Request(GameCommands.FINISH_LEVEL, netAttachable);
    }

    public override void InjectedEnter()
    {
        FinishedLevelSignal.Dispatch(new FinishedLevelVO(){Id =LevelDataModel.SelectedLevel.Id, Won = true});
        PlayerDataModel.lives += 1; // for game flow


        SendFinishLevelRequest();
        GameThemeAudioManager.PlayMusicWin();
        CreateDialog();
    }

    public void OnClose()
    {
        UnityEvent goOn = new UnityEvent();
        goOn.AddListener(GoOn);
        // GoOn runs only if the handler of this trigger invokes callback; the level Id goes along
        // as the trigger parameter.
        DialogTriggerSignal.Dispatch(new DialogTriggerVO { TriggerType = DialogTriggerEnum.LEVEL_FINISH, TriggerParams = new DialogTriggerLevelFinishParamsVO(LevelDataModel.SelectedLevel.Id), callback = goOn });
    }

    /// <summary>
    /// While the player's current level is 4 or lower, the next level by Id is selected and loaded
    /// at once instead of returning to the map: with selected Id 3, ordinal 4 is chosen, and a Name
    /// of L4 with Version 2 is loaded as "L4_v2". From current level 5 upward the saga map replaces
    /// the top state.
    /// </summary>
    private void GoOn()
    {
        Pop();
      
        if (PlayerDataModel.GetCurrentLevel() > 4)
        {
            ReplacePeek(GameStates.SagaMap);
        }
        else
        {
            LevelDataModel.SelectLevel(EpisodesModel.GetLevelByOrdinal(LevelDataModel.SelectedLevel.Id + 1));
            LoadLevelSignal.Dispatch(LevelDataModel.SelectedLevel.Name + "_v" + LevelDataModel.SelectedLevel.Version, LevelDataModel.SelectedLevel.Id);
        }    
    }
}
