using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Com.ElroRia.CasualUI;
using Com.Cytavik.Puzzler.Runtime;
using Core;
using Elroria.Core.Tracking;
using strange.extensions.context.impl;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Tracking: the root context's bindings and the tracking module post to the tracking endpoint stand-in.
// Audio: the root context's SoundEntitySystem on the Root scene's clip players.
[Collection("Contexts")]
public class TrackingAudioTests : IDisposable
{
	readonly GameServer _server = new GameServer(0);
	TrackingEndpoint _endpoint = new TrackingEndpoint(0);

	public TrackingAudioTests()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_PORT", _server.Start().ToString());
		_endpoint.Start();
		Environment.SetEnvironmentVariable("GAME_TRACKING_URL", _endpoint.Url);
	}

	public void Dispose()
	{
		ForgetTheRun();
		Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null);
		Environment.SetEnvironmentVariable("GAME_TRACKING_URL", null);
		_endpoint.Stop();
		_server.Stop();
	}

	static T Get<T>()
	{
		return PuzzlerRootContext.Instance.injectionBinder.GetInstance<T>();
	}

	// A new run of the app: the root context's static instance goes with the old one
	static void ForgetTheRun()
	{
		PlayerLoop.Reset();
		Context.firstContext = null;
		typeof(PuzzlerRootContext).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
	}

	static void StartGame()
	{
		ForgetTheRun();
		Scenes.Register();
		SceneManager.LoadSceneAsync("Root");
		Assert.True(RunUntil(() => Modularity.Initialized && Get<INetworkHandler>().IsConnected));
	}

	// Frames of 1/30 s game time, with real time between them for the sockets and HTTP requests
	static bool RunUntil(Func<bool> done, int milliseconds = 15000)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!done() && watch.ElapsedMilliseconds < milliseconds)
		{
			PlayerLoop.Frame(1f / 30f);
			Thread.Sleep(3);
		}
		return done();
	}

	static void RunFrames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			PlayerLoop.Frame(1f / 30f);
			Thread.Sleep(3);
		}
	}

	bool Received<T>()
	{
		return _endpoint.Events.OfType<T>().Any();
	}

	[Fact]
	public void BiEventReachesTheEndpointWithTheSharedData()
	{
		StartGame();
		Assert.True(RunUntil(() => Get<TrackingSharedDataModel>().PlayerId != 0)); // logged in
		Get<TrackMobileDeviceInformationSignal>().Dispatch((SessionType)0);

		Assert.True(RunUntil(() => Received<MobileDeviceInformation>()));
		MobileDeviceInformation sent = _endpoint.Events.OfType<MobileDeviceInformation>().Single();
		TrackingSharedDataModel shared = Get<TrackingSharedDataModel>();
		Assert.Equal(shared.PlayerId, sent.PlayerId);
		Assert.Equal(70, sent.EventId);
		Assert.Equal(28, sent.GameId);
		Assert.Equal(shared.AccountHash.ToString(), sent.AccountHash);
		Assert.Equal(SystemInfo.operatingSystem, sent.Os);
		Assert.Equal(SystemInfo.deviceModel, sent.PRODUCT_MODEL);
		Assert.Equal("en", sent.Lang);
	}

	[Fact]
	public void ClientLoadConnectionAndFirstInstanceCarryTheSessionData()
	{
		PlayerPrefs.DeleteKey("SessionCount"); // the device's first session
		PlayerPrefs.DeleteKey("LEVEL1_PLAYBTN_CLICKED");
		StartGame();
		Assert.True(RunUntil(() => Get<TrackingSharedDataModel>().PlayerId != 0));
		Get<TrackFirstInstanceSignal>().Dispatch("LEVEL1_PLAYBTN_CLICKED");
		Get<TrackFirstInstanceSignal>().Dispatch("LEVEL1_PLAYBTN_CLICKED"); // once a device

		Assert.True(RunUntil(() => Received<FirstInstance>() && Received<ClientLoad>() && Received<Connection>()));
		TrackingSharedDataModel shared = Get<TrackingSharedDataModel>();
		FirstInstance first = _endpoint.Events.OfType<FirstInstance>().Single();
		Assert.Equal("LEVEL1_PLAYBTN_CLICKED", first.Gamestate);
		Assert.Equal(shared.PlayerId, first.PlayerId);
		Assert.Equal(Get<ISessionModel>().SessionId, first.SessionId);
		Assert.Equal(30, _endpoint.Events.OfType<ClientLoad>().Single().EventId);
		Connection connection = _endpoint.Events.OfType<Connection>().Single();
		Assert.Equal(2, connection.EventId);
		Assert.Equal(shared.AccountHash.ToString(), connection.AccountHash);
	}

	// The level's start (SetupBoardCommand) and its end (BoardState, on the board's Lost state) as BoardContext joins them
	[Fact]
	public void BoardStartAndFinishEventsOfALevelPlayed()
	{
		StartGame();
		BoardScene.StartLevel(2);
		Assert.True(RunUntil(() => Received<Elroria.Tracking.Game.EventBoardStateStart>()));
		var start = _endpoint.Events.OfType<Elroria.Tracking.Game.EventBoardStateStart>().Single();
		Assert.Equal(2, start.Game_level);
		Assert.Equal(Get<TrackingGameDataModel>().AttemptId, start.Attempt_id);

		BoardDataModel board = ((BoardContext)UnityEngine.Object.FindObjectOfType<BoardBootstrap>().context).injectionBinder.GetInstance<BoardDataModel>();
		Assert.True(RunUntil(() => GameStatesManager.GetInstance().currentState == GameStates.Board)); // the objectives floater gone
		board.CurrentState = BoardStateEnum.Lost;
		Assert.True(RunUntil(() => Received<Elroria.Tracking.Game.EventBoardStateFinish>()));
		var finish = _endpoint.Events.OfType<Elroria.Tracking.Game.EventBoardStateFinish>().Single();
		Assert.Equal(Elroria.Tracking.Game.EventBoardStateFinish_FinishType.fail, finish.Finish_type);
		Assert.Equal(start.Attempt_id, finish.Attempt_id);
		Assert.Equal(board.MovesMax, finish.Moves);
	}

	[Fact]
	public void ShopClickCarriesTheShopAndTheClick()
	{
		StartGame();
		Get<TrackShopClicksSignal>().Dispatch(new TrackShopClicksVO { ParamType = TrackShopClicksVO.TYPE_CATEGORY, ParamValue = TrackShopClicksVO.PARAM_PHONE });

		Assert.True(RunUntil(() => Received<ShopClick>()));
		ShopClick click = _endpoint.Events.OfType<ShopClick>().Single();
		Assert.Equal(ShopType.Shop1, click.ShopId);
		Assert.Equal("CATEGORY", click.ParamType);
		Assert.Equal("phone", click.ParamValue);
		Assert.Equal(Get<PaymentShopTrackingModel>().SessionId.ToString(), click.SessionId);
	}

	[Fact]
	public void FacebookConnectionEventNamesTheConnectionState()
	{
		StartGame();
		Get<TrackFacebookConnectionSignal>().Dispatch();

		Assert.True(RunUntil(() => Received<FacebookConnection>()));
		FacebookConnection sent = _endpoint.Events.OfType<FacebookConnection>().Single();
		Assert.Equal(98, sent.EventId);
		Assert.Equal("CREATE_CONNECTION", sent.Facebook_connection_state);
		Assert.Equal(Get<TrackingGameDataModel>().PlayerLevel, sent.Game_level);
	}

	[Fact]
	public void EventsWaitWhilePausedAndGoAfterResume()
	{
		StartGame();
		ITrackingService service = Modularity.GetService<ITrackingService>();
		service.Pause();
		Get<TrackImpressionSignal>().Dispatch();
		RunFrames(90);
		Assert.False(Received<Impression>());
		Assert.True(service.QueuedEventsCount > 0);

		service.Resume();
		Assert.True(RunUntil(() => Received<Impression>()));
		Assert.True(RunUntil(() => service.QueuedEventsCount == 0));
	}

	[Fact]
	public void FailedPostKeepsItsEventsAndSendsThemAgain()
	{
		StartGame();
		ITrackingService service = Modularity.GetService<ITrackingService>();
		Assert.True(RunUntil(() => Received<ClientLoad>()));
		int port = _endpoint.Port;
		_endpoint.Stop();
		Get<TrackImpressionSignal>().Dispatch();
		Assert.True(RunUntil(() => service.ImportantQueuedEventsCount > 0));
		Assert.Equal(1, service.Stats.FailedRequests);

		_endpoint = new TrackingEndpoint(port);
		_endpoint.Start();
		Assert.True(RunUntil(() => Received<Impression>()));
		Assert.True(RunUntil(() => service.QueuedEventsCount == 0));
	}

	[Fact]
	public void SplunkEventIsPostedAsJson()
	{
		StartGame();
		Get<TrackMapLoadingSignal>().Dispatch(1234L);

		Assert.True(RunUntil(() => _endpoint.SplunkEvents.Count > 0));
		var sent = _endpoint.SplunkEvents.Single();
		Assert.Equal(67, (int)sent["eventId"]);
		Assert.Equal(1234L, (long)sent["deltaTime"]);
		Assert.Equal(Get<IPlayerDataModel>().PelsaliaPlayerCredentials.PlayerId.ToString(), (string)sent["playerId"]);
		Assert.Equal(Get<TrackingSharedDataModel>().SessionId, (long)sent["sessionId"]);
	}

	[Fact]
	public void AnalyticsLoadEventReportsItsName()
	{
		StartGame();
		TextWriter console = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		try
		{
			IAnalyticsService analytics = Get<IAnalyticsService>();
			analytics.TrackLoadEndEvent("Board Load");
			analytics.TrackLoadStartEvent("Board Load");
			analytics.TrackLoadEndEvent("Board Load");
		}
		finally
		{
			Console.SetError(console);
		}
		Assert.Contains("Analytics load end without a start: Board Load", log.ToString());
		Assert.Contains("Analytics event: Board Load", log.ToString());
	}

	static AudioSource Channel(string player)
	{
		return GameObject.Find("Audio").transform.Find(player).GetComponent<AudioSource>();
	}

	[Fact]
	public void SoundEffectSignalPlaysTheClipOnItsChannel()
	{
		StartGame();
		Get<PlaySoundEffectSignal>().Dispatch(new PlaySoundVo("UI_MessageGenericOpen"));

		AudioSource notifications = Channel("Notification");
		Assert.True(notifications.isPlaying);
		Assert.Equal("UI_MessageGenericOpen", notifications.clip.name);
		Assert.False(Channel("UI").isPlaying);
	}

	[Fact]
	public void InstancesOfAClipAreCappedUntilTheirTimeEnds()
	{
		StartGame();
		PlaySoundEffectSignal signal = Get<PlaySoundEffectSignal>();
		Func<int> playing = () => UnityEngine.Object.FindObjectsOfType<AudioSource>().Count(source => source.isPlaying && source.clip.name == "GP_Move");
		for (int i = 0; i < 4; i++)
			signal.Dispatch(new PlaySoundVo("GP_Move"));
		Assert.Equal(3, playing());

		RunFrames(10); // the clip's 0.3 s
		signal.Dispatch(new PlaySoundVo("GP_Move"));
		Assert.Equal(1, playing());
	}

	// SagaMapContext's and BoardContext's start commands change the music
	[Fact]
	public void MapAndBoardMusicPlayOnTheMusicChannel()
	{
		StartGame();
		GameStatesManager.GetInstance().Push(GameStates.SagaMap);
		Assert.True(RunUntil(() => Channel("Music").clip != null && Channel("Music").clip.name == "MU_WorldMap"));
		Assert.True(Channel("Music").isPlaying && Channel("Music").loop);
		BoardScene.StartLevel(2);
		Assert.True(RunUntil(() => Channel("Music").clip.name == "MU_Gameplay"));
		Assert.True(Channel("Music").isPlaying);
	}

	static void SetField(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	// The settings dialog's view with the buttons its window would hand it, mediated by the root context
	static SettingsDialogMediator OpenSettings()
	{
		GameObject dialog = new GameObject("SettingsDialog");
		dialog.SetActive(false);
		SettingsDialogView view = dialog.AddComponent<SettingsDialogView>();
		SetField(view, "_title", dialog.AddComponent<TextMeshProUGUI>());
		SetField(view, "_version", dialog.AddComponent<TextMeshProUGUI>());
		foreach (string button in new[] { "_muteMusicButton", "_muteSoundButton", "_facebookButton", "_closeAppButton" })
		{
			GameObject child = new GameObject(button);
			child.transform.SetParent(dialog.transform);
			child.AddComponent<Button>();
			ActionButtonIcon action = child.AddComponent<ActionButtonIcon>();
			action.IconHolder = child.AddComponent<Image>();
			SetField(view, button, action);
		}
		dialog.SetActive(true);
		PlayerLoop.Frame(0f);
		return dialog.GetComponent<SettingsDialogMediator>();
	}

	[Fact]
	public void SettingsTogglesMuteAndTheVolumesAreKeptAcrossARestart()
	{
		PlayerPrefs.DeleteKey("soundVolume");
		PlayerPrefs.DeleteKey("musicVolume");
		StartGame();
		OpenSettings().OnMuteMusic();
		Assert.Equal(0f, Get<SoundEntitySystem>().MusicVolume);
		Assert.Equal(1f, Get<SoundEntitySystem>().SoundVolume);

		StartGame();
		Assert.Equal(0f, Get<SoundEntitySystem>().MusicVolume);
		SettingsDialogMediator settings = OpenSettings();
		settings.OnMuteMusic();
		settings.OnMuteSound();
		Assert.Equal(1f, Get<SoundEntitySystem>().MusicVolume);
		Assert.Equal(0f, Get<SoundEntitySystem>().SoundVolume);
		PlayerPrefs.DeleteKey("soundVolume");
		PlayerPrefs.DeleteKey("musicVolume");
	}
}
