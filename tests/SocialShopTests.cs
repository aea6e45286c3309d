using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.Scripts.com.elroria.Game.MessageCenter;
using Casual.GameServices.Facebook.Commands;
using Com.Cytavik.Puzzler.Runtime;
using Com.ElroRia.CasualUI;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Core.Payment;
using Facebook.Unity;
using Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
using Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Facebook (the local sign-in stand-in), friends, app requests, messages, high scores, the connect reward, the shop
[Collection("Contexts")]
public class SocialShopTests : IDisposable
{
	private readonly GameServer _server = new GameServer(0);
	private readonly TextWriter _console = Console.Error;
	private readonly TextWriter _out = Console.Out;
	private readonly StringWriter _log = new StringWriter();
	private readonly TextWriter _writer;
	private readonly IInjectionBinder _binder;

	public SocialShopTests()
	{
		_server.Start();
		Environment.SetEnvironmentVariable("GAME_SERVER_PORT", _server.Port.ToString());
		// a fresh persistent-data folder (PlayerPrefs, the stored session) for each test
		Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "Game-social-" + Guid.NewGuid().ToString("N")));
		typeof(Application).GetField("s_persistentDataPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		typeof(PlayerPrefs).GetField("s_values", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		FB.LogOut();
		typeof(FB).GetProperty("IsInitialized").SetValue(null, false);
		PlayerLoop.Reset();
		Context.firstContext = null;
		// the game starts once in a player's life: forget the one an earlier test started
		typeof(PuzzlerRootContextView).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		typeof(PuzzlerRootContext).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		_writer = TextWriter.Synchronized(_log);
		Console.SetError(_writer);
		Console.SetOut(_writer);
		Scenes.Register();
		SceneManager.LoadSceneAsync("Root");
		Program.Run(1f);
		_binder = PuzzlerRootContext.Instance.injectionBinder;
		// the server answers on its own thread: play on until the player has a session and the shop its packages
		System.Threading.SpinWait.SpinUntil(() => { Program.Run(0.1f); return !string.IsNullOrEmpty(Get<ISessionModel>().SessionId) && Get<IShopHandler>().PaymentPackages != null; }, 15000);
	}

	public void Dispose()
	{
		Console.SetError(_console);
		Console.SetOut(_out);
		PlayerLoop.Reset();
		_server.Stop();
		Directory.Delete(Application.persistentDataPath, true);
		Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null);
		Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", null);
		typeof(Application).GetField("s_persistentDataPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		typeof(PlayerPrefs).GetField("s_values", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	// the server's and the socket's threads write the log while the test reads it
	private string Log { get { lock (_writer) return _log.ToString(); } }

	private T Get<T>()
	{
		return _binder.GetInstance<T>();
	}

	private void SignIn()
	{
		Get<ConnectFacebookRequestSignal>().Dispatch();
		Get<FbUserInformationRequestSignal>().Dispatch();
		Program.Run(0.5f);
	}

	[Fact]
	public void FacebookSignInFillsTheUserAndAuthModels()
	{
		SignIn();

		Assert.Equal("local_user", Get<IFacebookUserModel>().PlatformUserId);
		Assert.Equal("Local Player", Get<IFacebookUserModel>().PlatformPlayerName);
		Assert.True(Get<IFacebookAuthModel>().TokenReceived);
		Assert.True(Get<SocialManager>().IsConnected());
		bool tokenValid = false;
		Get<IFacebookGraphApiService>().IsAccessTokenValid(valid => tokenValid = valid);
		Program.Run(0.1f);
		Assert.True(tokenValid);
		// the player links to the server again, under the Facebook account
		Assert.True(System.Threading.SpinWait.SpinUntil(() => { Program.Run(0.1f); return Log.Contains("LINK_PLATFORM player 1 FACEBOOK: OK"); }, 15000));
	}

	[Fact]
	public void FriendsCollectionRequestFillsTheModelAndDispatchesTheUpdate()
	{
		SignIn();
		var updates = new List<FacebookUserCollection>();
		Get<FBFriendsCollectionUpdateSignal>().AddListener((collection, type) => { if (type == FriendCollectionType.All) updates.Add(collection); });

		Get<FBFriendsCollectionRequestSignal>().Dispatch(FriendCollectionType.All);
		Program.Run(0.5f);

		Assert.Equal(new[] { "Anna Friend", "Ben Friend", "Clara Invitable", "David Invitable" }, updates.Single().Users.Select(u => u.Name));
		Assert.Equal(new List<string> { "local_friend_1", "local_friend_2" }, Get<IFacebookUserModel>().IngameFriendIds);
		Assert.Equal(2, Get<IFacebookUserModel>().InvitableFriends.Users.Count);
	}

	[Fact]
	public void AskForLifeSetsTheCooldownSoTheFriendIsNotOfferedAgain()
	{
		SignIn();
		var cooldowns = Get<PlayerCooldownsModel>();

		Get<FBAskForLifeRequestSignal>().Dispatch(new List<string> { "local_friend_1" });
		Program.Run(0.5f);

		Assert.True(cooldowns.HasRequestLifeCooldown("local_friend_1"));
		Assert.False(cooldowns.HasRequestLifeCooldown("local_friend_2"));
		// the game server stand-in logs the message it took on standard output
		Assert.True(System.Threading.SpinWait.SpinUntil(() => Log.Contains("ASK_FOR_LIFE to 1, failed 0"), 3000));
	}

	[Fact]
	public void TheAskForLifeDialogOffersAFriendAgainOnlyAfterTheCooldown()
	{
		SignIn();
		var cooldowns = Get<PlayerCooldownsModel>();

		cooldowns.SetRequestLifeCooldown("local_friend_1", TimeStampUtil.GetCurrentTime() + 60);
		Assert.DoesNotContain("Anna Friend", OfferedInAskForLifeDialog());
		cooldowns.SetRequestLifeCooldown("local_friend_1", TimeStampUtil.GetCurrentTime() - 1);
		Assert.Contains("Anna Friend", OfferedInAskForLifeDialog());
	}

	// opens the friends dialog as the get-lives dialog's ask does and reads the names its list shows
	private List<string> OfferedInAskForLifeDialog()
	{
		var properties = new FacebookFriendsDialogVO { DisplayedCollections = 3, SelectionResult = FacebookFriendsDialogVO.SelectionResultEnum.REQUEST_LIVES };
		CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO(UIDescriptorId.FacebookFriendsDialog, properties, true), true);
		Program.Run(0.5f);
		var view = CasualUIManager.Instance.Canvas.GetComponentsInChildren<FacebookFriendsDialogView>().Last();
		var list = typeof(FacebookFriendsDialogView).GetField("friendlist", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
		var cells = (List<object>)typeof(RecyclingScrollView).GetField("dataModels", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
		view.GetComponentInParent<Window>().Close();
		Program.Run(1f);
		return cells.Cast<FacebookFriendCellVO>().Select(c => c.Name).ToList();
	}

	[Fact]
	public void SendLifeMessagesTheServerAndPutsTheFriendInTheSendLifeCooldown()
	{
		SignIn();
		Get<INetworkHandler>().SetOtherPlayersData(new List<PublicPlayerInfo> { Friend("local_friend_1", 0), Friend("local_friend_2", 0) });

		Get<FBSendLifeRequestSignal>().Dispatch(new List<string> { "local_friend_1" });
		Program.Run(0.5f);

		Assert.True(Get<IFriendsModel>().IsInSendLivesCooldown("local_friend_1"));
		Assert.False(Get<IFriendsModel>().IsInSendLivesCooldown("local_friend_2"));
		Assert.True(System.Threading.SpinWait.SpinUntil(() => Log.Contains("SEND_LIFE to 1, failed 0"), 3000));
	}

	[Fact]
	public void TheFriendGateCooldownIsKeptInThePreferences()
	{
		Get<PlayerCooldownsModel>().SetFriendGateCooldown(1234);
		Get<PlayerCooldownsModel>().Reset();

		Assert.Equal(1234u, Get<PlayerCooldownsModel>().GetFriendGateCoolDown());
	}

	[Fact]
	public void FriendsCollectionFollowsTheGraphPagesToTheLast()
	{
		// 60 friends who play and 60 to invite: the Graph answers 50 a page
		Environment.SetEnvironmentVariable("FACEBOOK_FRIENDS", string.Join(",", Enumerable.Range(1, 120).Select(i => "f" + i + ":F" + i + ":L:" + (i <= 60 ? 1 : 0))));
		try
		{
			SignIn();
			FacebookUserCollection all = null;
			Get<FBFriendsCollectionUpdateSignal>().AddListener((collection, type) => { if (type == FriendCollectionType.All) all = collection; });

			Get<FBFriendsCollectionRequestSignal>().Dispatch(FriendCollectionType.All);
			Program.Run(0.5f);

			Assert.Equal(Enumerable.Range(1, 120).Select(i => "f" + i), all.Users.Select(u => u.Id));
		}
		finally
		{
			Environment.SetEnvironmentVariable("FACEBOOK_FRIENDS", null);
		}
	}

	[Fact]
	public void MessageCenterAcceptAllEmptiesTheModelAndAcceptsEveryMessageOnTheServer()
	{
		// SagaMapContext binds the message-center signals the same way
		PuzzlerRootContext.Instance.commandBinder.Bind<AcceptAllMessagesSignal>().To<AcceptAllMessagesCommand>();
		var model = Get<IMessagesModel>();
		model.UpdateMessages(new List<PuzzlerMessage>
		{
			new PuzzlerMessage { Id = new PuzzlerMessageIdentifier { PlatformMessageId = "r1", Type = PuzzlerMessageType.SEND_LIFE } },
			new PuzzlerMessage { Id = new PuzzlerMessageIdentifier { PlatformMessageId = "r2", Type = PuzzlerMessageType.ASK_FOR_LIFE } },
		});
		var accepted = new List<string>();
		Get<AcceptPlatformMessageRequestSignal>().AddListener(ids => accepted.AddRange(ids.Select(id => id.PlatformMessageId)));

		Get<AcceptAllMessagesSignal>().Dispatch();

		Assert.Empty(model.GetMessages());
		Assert.Equal(new[] { "r1", "r2" }, accepted);
	}

	[Fact]
	public void HighScoresOfTheServersFriendsAreSortedForALevel()
	{
		Get<INetworkHandler>().SetOtherPlayersData(new List<PublicPlayerInfo> { Friend("a", 100), Friend("b", 300), Friend("c", 200) });

		Assert.Equal(new[] { "b", "c", "a" }, Get<IFriendsModel>().HighScoreByLevelId(1).Select(s => s.FacebookUserId));
	}

	private static PublicPlayerInfo Friend(string id, uint score)
	{
		return new PublicPlayerInfo
		{
			Credentials = new ExternalPlatformCredential { Platform = ExternalPlatform.FACEBOOK, PlatformUserId = id },
			LevelData = new List<LevelState> { new LevelState { Ordinal = 1, Score = score } },
		};
	}

	[Fact]
	public void TheConnectRewardIsGivenOnce()
	{
		var rewards = new List<RewardDialogVo>();
		Get<ShowRewardDialogSignal>().AddListener(rewards.Add);
		var incentivize = Get<FacebookIncentivize>();

		incentivize.AwardReward();
		incentivize.AwardReward();

		Assert.Equal(PuzzlerGameConstants.MOBILE_CONNECT_BONUS_HC, rewards.Single().RewardCount);
		Assert.True(incentivize.RewardReceived);
	}

	[Fact]
	public void ShopListsTheServersPackagesWithTheStoresProductInfos()
	{
		PaymentPackage[] packages = Get<IShopHandler>().PaymentPackages;
		Assert.NotEmpty(packages);
		Assert.All(packages, p => Assert.Equal(p.ProductIdentifier, p.ShopData.Title));
	}

	[Fact]
	public void StorePurchaseFailsUnpaid()
	{
		Get<IShopHandler>().BuyProduct("hc_small");
		Program.Run(0.5f);

		Assert.Contains("Your purchase could not be completed.", Program.Screen());
		Assert.DoesNotContain("VPP", Log);
	}

	[Fact]
	public void PaidPurchaseIsVerifiedByTheServer_FinishedAndCredited()
	{
		var player = Get<IPlayerDataModel>();
		int before = player.hardcurrency, updates = 0;
		Get<UpdateHardCurrencySignal>().AddListener(() => updates++);

		PaymentShopGooglePlay.PayNextPurchaseForTest();
		Get<IShopHandler>().BuyProduct("hc_small");
		System.Threading.SpinWait.SpinUntil(() => { Program.Run(0.1f); return player.hardcurrency == before + 50 && Program.Screen().Contains("50 gold were added") && Log.Contains("FTA"); }, 15000);

		Assert.Equal(before + 50, player.hardcurrency);
		Assert.Contains("50 gold were added to your account.", Program.Screen());
		Assert.True(updates > 0);
		Assert.Contains("VPP store googleplay: PHP 0", Log);
		Assert.Matches("FTA store googleplay order GPA.standin.[0-9]+: finished", Log);
	}

	[Fact]
	public void MonetizationDefinitionsGiveTheBoosterBundles()
	{
		List<MonetizationBoosterBundleVO> bundles = Get<BoosterModel>().GetBundleByBooster(PuzzlerGameConstants.UNLOCK_HAMMER_ID);

		Assert.Equal(401000, bundles.Single().Id);
	}

	[Fact]
	public void InviteFriendsSendsTheAppRequest_TracksItAndSetsTheInviteCooldown()
	{
		SignIn();
		var invited = new List<string>();
		Get<TrackFacebookInvitationSignal>().AddListener(vo => invited.Add(vo.InviteeExternalId));

		Get<FBInviteFriendRequestSignal>().Dispatch(new FBInviteFriendRequestVO { SelectedFriends = new List<string> { "local_invitable_1" }, InviteTrigger = FBInviteFriendRequestVO.TRIGGER_MULTIFRIEND_SELECTOR });
		Program.Run(0.5f);

		Assert.Equal(new[] { "local_invitable_1" }, invited);
		Assert.True(Get<PlayerCooldownsModel>().HasInviteCooldown("local_invitable_1"));
		Assert.False(Get<PlayerCooldownsModel>().HasInviteCooldown("local_friend_1"));
	}

	[Fact]
	public void DisconnectSignsOutAndResetsTheUserAndAuthModels()
	{
		SignIn();

		Get<DisconnectFacebookRequestSignal>().Dispatch();

		Assert.False(Get<SocialManager>().IsConnected());
		Assert.False(Get<IFacebookAuthModel>().TokenReceived);
		Assert.Null(Get<IFacebookUserModel>().PlatformUserId);
	}

	[Fact]
	public void AcceptingAMessageTakesItFromTheServersInboxAndAddsTheLife()
	{
		// a life this player sends to its own session, through the server
		var id = new PuzzlerMessageIdentifier { PlatformMessageId = "m1", Type = PuzzlerMessageType.SEND_LIFE };
		var receiver = new ExternalPlatformCredential { PlatformUserId = Get<ISessionModel>().SessionId };
		Get<SendPlatformMessagesRequestSignal>().Dispatch(new List<ExternalPlatformCredential> { receiver }, new PuzzlerMessage { Id = id, Sender = receiver });
		Assert.True(System.Threading.SpinWait.SpinUntil(() => Log.Contains("SEND_LIFE to 1, failed 0"), 5000));

		Get<AcceptPlatformMessageRequestSignal>().Dispatch(new List<PuzzlerMessageIdentifier> { id });
		Assert.True(System.Threading.SpinWait.SpinUntil(() => Log.Contains(": 1 accepted, lives"), 5000));
		// taken from the inbox: a second accept finds nothing
		Get<AcceptPlatformMessageRequestSignal>().Dispatch(new List<PuzzlerMessageIdentifier> { id });
		Assert.True(System.Threading.SpinWait.SpinUntil(() => Log.Contains(": 0 accepted, lives"), 5000));
	}

	[Fact]
	public void ShareAWonLevelsStoryPostsItAndTracksIt()
	{
		SignIn();
		var tracked = new List<TrackOpenGraphStoryVO>();
		Get<TrackOpenGraphStorySignal>().AddListener(tracked.Add);

		Get<FBShareStoryRequestSignal>().Dispatch(Get<IOpenGraphStoryFactory>().CreateCompleteLevelStory(3, 1200));
		Program.Run(0.5f);

		Assert.Single(tracked, vo => vo.StateId == 1 && vo.ObjectName != null);
	}
}
