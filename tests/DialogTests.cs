using System;
using System.IO;
using System.Reflection;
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
}
