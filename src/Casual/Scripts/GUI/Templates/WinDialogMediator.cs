/*
 * Fills the level-won dialog with a localized title, level label, score and a creature picture for
 * the selected level, then handles its two buttons. Next closes the window. Share goes through
 * connectivity and Facebook login checks before it dispatches a completed-level story and closes.
 * Every value is read from the injected level model at the moment each handler runs.
 */
using System.Collections;
using Com.ElroRia.CasualUI;
using UnityEngine.Events;
using strange.extensions.mediation.impl;
using strange.extensions.command.impl;
using Facebook.Unity;

public class WinDialogMediator : Mediator
{
	[Inject]
	public WinDialogView View { get; set; }

	[Inject]
	public SocialManager SocialManager { get; set; }

	[Inject]
	public ILevelDataModel LevelDataModel { get; set; }

	[Inject]
	public INetworkHandler NetworkHandler { get; set; }

	[Inject]
	public FBShareStoryRequestSignal FbShareStoryRequestSignal { get; set; }

	[Inject]
	public IOpenGraphStoryFactory OpenGraphStoryFactory { get; set; }

	[Inject]
	public IResourcesService ResourcesService { get; set; }

	public override void OnRegister()
	{
		// The level's Goal, cast to int, is used as an index into the creature list below, so it
		// must fall within that list's range or the lookup throws.
		int selectedLevelNumber = (int)LevelDataModel.SelectedLevel.Goal;

		View.SetMessageText (Localize.Text("dialog_levelWon_title"));
		// The LEVEL placeholder in the localized string is filled with the level Id, not the Goal
		// value used for the picture.
		View.SetLevelText (Localize.Text("dialog_levelWon_levelNumber", new Hashtable() { {"LEVEL", LevelDataModel.SelectedLevel.Id}}));

		View.SetScoreTitleText(Localize.Text("dialog_levelWon_scoreText"));
		View.SetScoreText(""+LevelDataModel.SelectedLevelData.Score);


		var creatureData = ResourcesService.Get<CreatureData>("UI/CreatureData");
		View.CharacterImage.sprite = creatureData.Creatures[selectedLevelNumber].LevelWonSprite;

		// The view raises these events from its window button listeners, so these subscriptions
		// are what connect the buttons to the handlers below.
		View.next += OnNext;
		View.share += OnShare;
	}

	public void OnNext()
	{
		View.CloseWindow ();
	}

	public void OnShare()
	{
		// When offline, the connection-lost dialog opens and this dialog stays open, so the player
		// can press Share again.
		if(!NetworkHandler.IsInternetAvailable())
		{
			CasualUIManager.Instance.CreateWindowFromDescriptor( new OpenDialogVO( "ConnectionLostDialog", new GenericUIPropertiesVO(), true ), true ); 
			return;
		}
			
		if( !FB.IsLoggedIn )
		{
			// Only a connect is started here; nothing is shared on this tap, so the player has to
			// press Share again once logged in.
			SocialManager.Connect();
			return;
		}

		int levelNumber = LevelDataModel.SelectedLevel.Id;
		
		int score = LevelDataModel.SelectedLevelData.Score;
		
		var vo = OpenGraphStoryFactory.CreateCompleteLevelStory(levelNumber, score);

		FbShareStoryRequestSignal.Dispatch(vo);

		// Reached only after the story is dispatched; both early returns above leave the dialog
		// open.
		View.CloseWindow();
	}
}
