/*
 * Drives the out-of-moves floater. On registration it fills the view's texts and style. The buy
 * button checks the connection and hard currency, then sends a bundle purchase request. The
 * server's reply arrives on BuyBundleResponseSignal and is reported through OutOfMovesSignal: 1 on
 * success, 0 on failure or close. OnRemove drops all three listeners added in OnRegister.
 */
using Com.ElroRia.CasualUI;
using Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands;

internal class OutOfMovesFloaterMediator : strange.extensions.mediation.impl.Mediator
{
	[Inject]
	public OutOfMovesFloaterView View { get; set; }

	[Inject]
	public ILevelDataModel LevelDataModel { get; set; }

	[Inject]
	public OutOfMovesSignal OutOfMovesSignal { get; set; }

	[Inject]
	public IPlayerDataModel PlayerDataModel { get; set; }

	[Inject]
	public BuyHardCurrencySignal BuyHardCurrencySignal { get; set; }
	[Inject]
	public BuyBundleResponseSignal BuyBundleResponseSignal { get; set; }
	
	[Inject]
	public INetworkHandler NetworkHandler { get; set; }
	
	public override void OnRegister()
	{
		View.OnButtonClickedSignal.AddListener(OnButtonClicked);
		View.OnCloseClickedSignal.AddListener(OnCloseClicked);
		BuyBundleResponseSignal.AddListener(OnGetResponseFromTheServer);
		View.SetButtonText(Localize.Text("floater_levelLost_button"));
		// The coin and move figures are fixed literals here, not read from any model.
		SetFloaterValue("+9", "5");
		switch (LevelDataModel.SelectedLevel.Goal)
		{
			case LevelGoalEnum.Collect:
				View.SetHeader(Localize.Text("floater_levelLost_title"));
				View.SetStyle("koala");
				break;
			case LevelGoalEnum.Smash:
				View.SetHeader(Localize.Text("floater_levelLost_title"));
				View.SetStyle("armadillo");
				break;
			case LevelGoalEnum.Splash:
				View.SetHeader(Localize.Text("floater_levelLost_title"));
				View.SetStyle("elephant");
				break;
			case LevelGoalEnum.Swirl:
				View.SetHeader(Localize.Text("floater_levelLost_title"));
				View.SetStyle("parrot");
				break;
		}
	}
	public void SetFloaterValue(string coins, string moves)
	{
		View.SetCoinText(coins);
		View.SetMovesText(moves);
	}
	
	public void OnButtonClicked()	
	{
		if (!NetworkHandler.IsConnected)
		{
			// When offline, a connection-lost dialog opens and nothing is bought.
			CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("ConnectionLostDialog", new GenericUIPropertiesVO(), true), true);
			return;
		}
			
		// The 9 here and the "+9" coin text in OnRegister are separate literals. At 9 or more, the
		// request goes out with no payload and its result is handled in
		// OnGetResponseFromTheServer. Below 9, a hard-currency purchase is requested instead.
		if (PlayerDataModel.hardcurrency >= 9)
		{
			NetworkHandler.Request(GameCommands.BUY_BUNDLE, null);
			return;
		}
		BuyHardCurrencySignal.Dispatch();
	}

	private void OnBuyedMoreMoves()
	{
		View.CloseWindow();
		OutOfMovesSignal.Dispatch(1);
	}

	private void OnGetResponseFromTheServer(string status)
	{
		// Only "success" (dispatches 1) and "failure" (dispatches 0) are handled; both close the
		// view, and any other status is ignored.
		switch (status)
		{
			case "success":
				OutOfMovesSignal.Dispatch(1);
				if (View != null)
				{
					View.CloseWindow();
				}
				break;
			case "failure":
				OutOfMovesSignal.Dispatch(0);
				if (View != null)
				{
					View.CloseWindow();
				}
				break;
		}
	}

	/// <summary>
	/// The view closes its own window after raising this signal, so only the result is reported
	/// here.
	/// </summary>
	public void OnCloseClicked()
	{
		OutOfMovesSignal.Dispatch(0);
	}

	public override void OnRemove()
	{
		View.OnButtonClickedSignal.RemoveListener(OnButtonClicked);
		View.OnCloseClickedSignal.RemoveListener(OnCloseClicked);
		BuyBundleResponseSignal.RemoveListener(OnGetResponseFromTheServer);
	}

	/// <summary>
	/// Sets the message to the localized description for the goal, passing leftValue as AMOUNT;
	/// other goals leave the message unchanged.
	/// </summary>
	public void SetTheleftGoalText(LevelGoalEnum gameType, string leftValue)
	{
		switch (gameType)
		{
			case LevelGoalEnum.Collect:
				View.SetMessage(Localize.Text("floater_levelLost_descCollect", new System.Collections.Hashtable{{"AMOUNT", leftValue}}));
				break;
			case LevelGoalEnum.Smash:
				View.SetMessage(Localize.Text("floater_levelLost_descSmash", new System.Collections.Hashtable{{"AMOUNT", leftValue}}));
				break;
			case LevelGoalEnum.Splash:
				View.SetMessage(Localize.Text("floater_levelLost_descSplash", new System.Collections.Hashtable{{"AMOUNT", leftValue}}));
				break;
			case LevelGoalEnum.Swirl:
				View.SetMessage(Localize.Text("floater_levelLost_descSwirl", new System.Collections.Hashtable{{"AMOUNT", leftValue}}));
				break;
		}
	}
}
