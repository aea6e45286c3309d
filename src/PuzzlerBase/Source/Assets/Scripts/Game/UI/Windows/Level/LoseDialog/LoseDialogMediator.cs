/*
 * Fills the lost-level dialog from the selected level and decides what Try Again does. OnRegister
 * sets the texts and images and subscribes to the view's tryAgain event, which OnRemove
 * unsubscribes.
 */
using Com.ElroRia.CasualUI;
using com.elroria.ggLog;
using strange.extensions.mediation.impl;

public class LoseDialogMediator : Mediator
{
    /// <summary>
    /// Set only by OnTryAgain, when the player has lives, just before the window is closed.
    /// </summary>
    public bool ShouldRestart;

	[Inject]
	public ILevelDataModel LevelDataModel { get; set; }

	[Inject]
	public LoseDialogView View { get; set; }

	[Inject]
	public IPlayerDataModel PlayerDataModel { get; set; }

	[Inject]
	public BuyLivesSignal BuyLivesSignal { get; set; }

	[Inject]
	public IResourcesService ResourcesService { get; set; }
	
	public override void OnRegister()
	{
		LevelGoalEnum levelGoal = LevelDataModel.SelectedLevel.Goal;
		// The goal's enum value indexes both UIContent.ObjectiveImages and CreatureData.Creatures,
		// so their order must match the enum; a goal with value 2 takes element 2 of each.
		int creatureIndex = (int)levelGoal;

		View.SetObjectiveText(GetObjectiveText(levelGoal));
		View.SetMessageText(Localize.Text("dialog_levelLost_title"));
		View.SetLevelText(Localize.Text("dialog_levelLost_levelNumber", new System.Collections.Hashtable {{"LEVEL", LevelDataModel.SelectedLevel.Id}}));

		// Set the images
		View.ObjectiveImage.sprite = ResourcesService.Get<UnityEngine.Sprite>(UIContent.ObjectiveImages[creatureIndex]);
		
		CreatureData creatures = ResourcesService.Get<CreatureData>("UI/CreatureData");
		View.CharacterImage.sprite = creatures.Creatures[creatureIndex].LevelLoseSprite;

		View.tryAgain += OnTryAgain;
	}

	public override void OnRemove()
	{
		View.tryAgain -= OnTryAgain;
	}

	public void OnTryAgain()
	{
		// With no lives the dialog stays open and a lives purchase is requested instead.
		if (PlayerDataModel.HasLives)
		{
			ShouldRestart = true;
			View.CloseWindow();
			return;
		}
		BuyLivesSignal.Dispatch();
	}

	private string GetObjectiveText(LevelGoalEnum objectiveType)
	{
		switch (objectiveType)
		{
			case LevelGoalEnum.Collect:
				return Localize.Text("dialog_levelLost_descCollect");

			case LevelGoalEnum.Splash:
				return Localize.Text("dialog_levelLost_descSplash");

			case LevelGoalEnum.Smash:
				return Localize.Text("dialog_levelLost_descSmash");

			case LevelGoalEnum.Swirl:
				return Localize.Text("dialog_levelLost_descSwirl");
		}

		// Goals outside these four log a warning and leave the objective text empty.
		GGLog.LogWarning("No objective text implemented for: " + objectiveType, LogMessageType.LOCALIZATION);
		return string.Empty;
	}
}
