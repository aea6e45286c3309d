using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Facebook.Unity;
using Com.ElroRia.CasualUI;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Dialogs through the running game: the Root scene, the root context's signals and the casual UI manager.
[Collection("Contexts")]
public class DialogTests
{
	static void StartGame()
	{
		PlayerLoop.Reset();
		Context.firstContext = null;
		// A new app: the root context view makes a new root context only when none is left from a run before
		typeof(PuzzlerRootContext).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		TextWriter console = Console.Error;
		Console.SetError(TextWriter.Null);
		try
		{
			Scenes.Register();
			SceneManager.LoadSceneAsync("Root");
			Program.Run(0.5f);
		}
		finally
		{
			Console.SetError(console);
		}
	}

	static T Get<T>()
	{
		return PuzzlerRootContext.Instance.injectionBinder.GetInstance<T>();
	}

	[Fact]
	public void TheWelcomeScreenOpensAtStartWithItsActions()
	{
		StartGame();

		Assert.True(CasualUIManager.Instance.ExistOpenWindow("WelcomeScreenDialog"));
		string screen = Program.Screen();
		Assert.Contains("[Dialogs] WelcomeScreenDialog", screen);
		Assert.Contains("button Play: Play", screen);
		Assert.Contains("button FBConnect: Connect to Facebook", screen);
	}

	[Fact]
	public void ADialogOpensBySignalAndClosesBySignal()
	{
		StartGame();

		Get<OpenDialogSignal>().Dispatch(new OpenDialogVO("CloseAppDialog", new UIWindowPropertyVO()));
		Program.Run(0.1f);
		Assert.Same(CasualUIManager.Instance.GetOpenWindow("CloseAppDialog"), CasualUIManager.Instance.WindowOnTop);
		Assert.Contains("MessageText: Do you really want to leave the game?", Program.Screen());

		Get<CloseDialogSignal>().Dispatch(new CloseDialogVO("CloseAppDialog"));
		Program.Run(0.1f);
		Assert.False(CasualUIManager.Instance.ExistOpenWindow("CloseAppDialog"));
		Assert.Null(CasualUIManager.Instance.GetOpenDialogVo("CloseAppDialog"));
	}

	[Fact]
	public void EscapeOpensTheCloseAppDialogWhoseLeaveButtonQuits()
	{
		StartGame();

		PlayerLoop.PressKey(KeyCode.Escape);
		Program.Run(0.1f);
		GameObject window = CasualUIManager.Instance.GetOpenWindow("CloseAppDialog");
		window.GetComponent<Window>().GetAction<IActionButton>("CloseApp").Invoke();

		Assert.True(PlayerLoop.QuitRequested);
	}

	[Fact]
	public void ShowErrorMessageSignalOpensTheErrorDialogWithItsTexts()
	{
		StartGame();

		Get<ShowErrorMessageSignal>().Dispatch(new ErrorMessageVO("dialog_errorNoConnection_desc"));
		Program.Run(0.1f);

		Window window = CasualUIManager.Instance.GetOpenWindow("ErrorDialog").GetComponent<Window>();
		string screen = Program.Screen();
		Assert.Contains("MessageInputField: " + Localize.Text("dialog_errorNoConnection_desc"), screen);
		Assert.Contains("TitleText: " + Localize.Text(ErrorViewMediator.DefaultErrorTitle), screen);

		window.GetAction<IActionButton>("Continue").Invoke();
		Assert.False(CasualUIManager.Instance.ExistOpenWindow("ErrorDialog"));
	}

	[Fact]
	public void AnExclusiveLayerHidesLowerWindowsAndLayersUntilItsWindowsClose()
	{
		StartGame();
		CasualUIManager ui = CasualUIManager.Instance;
		ui.AddLayer("Exclusive", true, false);
		foreach (string name in new[] { "First", "Second" })
		{
			WindowDesc desc = new WindowDesc(name, false);
			desc.LayerName = "Exclusive";
			desc.SetTemplateName(UITemplate.GenericDialog, WindowDesc.WindowOrientation.Both);
			desc.SetContentFromPrefabPath(UIContent.UpdateDialog, WindowDesc.WindowOrientation.Both);
			ui.AddDescriptor(desc);
		}
		CanvasGroup dialogs = ui.Canvas.transform.Find(UILayers.Dialogs).GetComponent<CanvasGroup>();

		GameObject first = ui.CreateWindowFromDescriptor("First");
		Assert.Equal(0f, dialogs.alpha);
		GameObject second = ui.CreateWindowFromDescriptor("Second");
		Assert.False(first.activeSelf);
		Assert.Same(second, ui.WindowOnTop);

		ui.DestroyWindow("Second");
		Assert.True(first.activeSelf);
		Assert.Equal(0f, dialogs.alpha);
		ui.DestroyWindow("First");
		Assert.Equal(1f, dialogs.alpha);
	}

	[Fact]
	public void WindowsAreSortedByTheirLayerThenByTheirOrderInIt()
	{
		StartGame();
		CasualUIManager ui = CasualUIManager.Instance;

		// Layers: NO-LAYER 1, Floaters 2, Dialogs 3; the welcome screen is the first Dialogs window
		GameObject settings = ui.CreateWindowFromDescriptor(new OpenDialogVO("SettingsDialog", new UIWindowPropertyVO()), true);
		GameObject floater = ui.CreateWindowFromDescriptor(new OpenDialogVO("ShuffleFloater", new UIFloaterPropertyVO()), true);

		Assert.Equal(3 * 1000 + 100, ui.GetOpenWindow("WelcomeScreenDialog").GetComponent<Canvas>().sortingOrder);
		Assert.Equal(3 * 1000 + 200, settings.GetComponent<Canvas>().sortingOrder);
		Assert.Equal(2 * 1000 + 100, floater.GetComponent<Canvas>().sortingOrder);
		Assert.Same(settings, ui.WindowOnTop);
	}

	[Fact]
	public void WelcomeConnectWhileOfflineOpensTheConnectionLostDialog()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_PORT", "1"); // nothing listens there
		try { StartGame(); }
		finally { Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null); }
		FB.LogOut();

		CasualUIManager.Instance.GetOpenWindow("WelcomeScreenDialog").GetComponent<Window>().GetAction<IActionButton>("FBConnect").Invoke();
		Program.Run(0.1f);

		Assert.Same(CasualUIManager.Instance.GetOpenWindow("ConnectionLostDialog"), CasualUIManager.Instance.WindowOnTop);
		Assert.Contains("button Reconnect: " + Localize.Text("dialog_errorNoConnection_button"), Program.Screen());
		Assert.False(FB.IsLoggedIn);
	}

	[Fact]
	public void ALevelFinishTriggerWhileLoggedOutOpensNoDialogAndRunsTheCallback()
	{
		StartGame();
		FB.LogOut();
		bool called = false;
		UnityEngine.Events.UnityEvent callback = new UnityEngine.Events.UnityEvent();
		callback.AddListener(() => called = true);

		// trigger_definitions: level 3 finished -> the invite friends dialog, which needs Facebook
		Get<DialogTriggerSignal>().Dispatch(new DialogTriggerVO { TriggerType = DialogTriggerEnum.LEVEL_FINISH, TriggerParams = new DialogTriggerLevelFinishParamsVO(3), callback = callback });
		Program.Run(0.1f);

		Assert.True(called);
		Assert.False(CasualUIManager.Instance.ExistOpenWindow("FacebookFriendsDialog"));
	}

	[Fact]
	public void LevelLoseTriggersKeepTheirLoseCount()
	{
		XElement root = XElement.Parse("<d><dialogTriggers><t id='1' triggerId='level_lose' loseCount='2' dialogId='dialog_invites' probability='50'/></dialogTriggers></d>");
		DialogTriggerModel model = new DialogTriggerModel();
		foreach (DialogTriggerDialogVO dialog in new DialogTriggersParser().Parse(root))
			model.AddDialog(dialog.TriggerType, dialog);

		Assert.Single(model.GetDialogs(DialogTriggerEnum.LEVEL_LOSE, new DialogTriggerLevelLoseParamsVO(2)));
		Assert.Empty(model.GetDialogs(DialogTriggerEnum.LEVEL_LOSE, new DialogTriggerLevelLoseParamsVO(1)));
	}
}
