/*
 * Fills the level start dialog from the selected level and handles its play button. OnRegister
 * picks a localized objective text by the level's goal and sets the level number text. It also
 * uses the goal's numeric value to index both the objective image paths and the creature data.
 * Pressing play closes the window. If the player has lives or unlimited lives, it then asks the
 * server to start the level and loads it locally; otherwise it dispatches the buy-lives signal.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands;
using System;
using System.Collections;

public class StartDialogMediator : Mediator
{
	[Inject]
	public StartDialogView View { get; set; }

    [Inject]
    public ILevelDataModel LevelDataModel { get; set; }

    [Inject]
    public LoadLevelSignal LoadLevelSignal { get; set; }

    [Inject]
    public INetworkHandler NetworkHandler { get; set; }

    [Inject]
    public TrackFirstInstanceSignal TrackFirstInstanceSignal { get; set; }

    [Inject]
    public IPlayerDataModel PlayerDataModel { get; set; }

    [Inject]
    public BuyLivesSignal BuyLivesSignal { get; set; }

    [Inject]
    public IResourcesService ResourcesService { get; set; }

    public override void OnRegister()
	{
		var goal =LevelDataModel.SelectedLevel.Goal;
        // The goal's enum value doubles as an index into UIContent.ObjectiveImages and
        // CreatureData.Creatures, so those arrays must follow the enum order.
        var enumIndex = (int)goal;

	    var missionGoal = String.Empty;

        if (LevelDataModel.SelectedLevel.Id == 1)
        {
            this.TrackFirstInstanceSignal.Dispatch("LEVEL1_STARTDIALOG_APPEAR");
        }

		switch (goal)
		{
			case LevelGoalEnum.Collect:
            // Any goal not listed falls back to the collect text, though its image and creature
            // are still taken by its own index.
            default:
                missionGoal = Localize.Text("dialog_levelStart_descCollect");
				break;

			case LevelGoalEnum.Splash:
                missionGoal = Localize.Text("dialog_levelStart_descSplash");
				break;

			case LevelGoalEnum.Smash:
                missionGoal = Localize.Text("dialog_levelStart_descSmash");
				break;

			case LevelGoalEnum.Swirl:
                missionGoal =  Localize.Text("dialog_levelStart_descSwirl");
				break;
		}

	    View.SetObjectiveText(missionGoal);

        View.ObjectiveImage.sprite = ResourcesService.Get<Sprite>(UIContent.ObjectiveImages[enumIndex]);

        View.SetLevelText(Localize.Text("dialog_levelStart_levelNumber", new Hashtable {{"LEVEL", LevelDataModel.SelectedLevel.Id}}));

        var data = ResourcesService.Get<CreatureData>("UI/CreatureData");
        View.CharacterImage.sprite = data.Creatures[enumIndex].LevelStartSprite;

		View.play += OnPlay;
	}

	public override void OnRemove()
	{
		View.play -= OnPlay;
	}

    private void SendStartLevelRequest()
    {
        // forward the request to server
        var attachable = new NetworkAttachable();
        attachable.Add(NetworkAttachments.LevelOrder, LevelDataModel.SelectedLevel.Id);
        NetworkHandler.Request(GameCommands.START_LEVEL, attachable);
    }

    private void LoadLevel()
    {
        // The level asset name is Name + "_v" + Version, so name "Forest" at version 2 gives
        // "Forest_v2".
        LoadLevelSignal.Dispatch(LevelDataModel.SelectedLevel.Name + "_v" + LevelDataModel.SelectedLevel.Version, LevelDataModel.SelectedLevel.Id);
    }

    public void OnPlay()
	{
        View.CloseWindow();

        if (PlayerDataModel.lives > 0 || PlayerDataModel.infiniteLives)
        {
            SendStartLevelRequest();
            LoadLevel();
        }
        else
        {
            BuyLivesSignal.Dispatch();
        }
	}
}
