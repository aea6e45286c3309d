using System;
using Com.ElroRia.CasualUI;
using Core;
using Core.Nanigans;
using Core.Payment;
using Core.Tracking;
using Pz.Common.Parser.Monetization;
using UnityEngine;
using UnityEngine.Audio;
using Assets.Scripts.com.elroria.Game.States.Signals;
using Pz.Contexts.GameDataContext.Commands;

public class PuzzlerRootContext : BaseContext
{
	// Payment receipts go to the game server on ids of their own, non-negative: NetworkController hears no others
	private const int VERIFY_PAYMENT_RECEIPT = 200;
	private const int OPEN_TRANSACTION_LIST = 201;
	private const int FINISH_TRANSACTION = 202;

	private static PuzzlerRootContext _instance = null;

	public static PuzzlerRootContext Instance { get { return _instance; } }

	public PuzzlerRootContext(MonoBehaviour view) : base(view)
	{
	}

	public static PuzzlerRootContext Instantiate(MonoBehaviour view)
	{
		_instance = new PuzzlerRootContext(view);
		return _instance;
	}

	protected override void mapBindings()
	{
		base.mapBindings();

		// Modularity (module and service manager) exists from the start, so modules can be installed
		Modularity.InstallModule<CoreTrackingModule>();
		Modularity.InstallModule<CoreNanigansModule>();
		NetworkSettings paymentSettings = new NetworkSettings();
		paymentSettings.SetVPP(VERIFY_PAYMENT_RECEIPT);
		paymentSettings.SetOTL(OPEN_TRANSACTION_LIST);
		paymentSettings.SetFTA(FINISH_TRANSACTION);
		Modularity.InstallModule<CorePaymentModule>().SetNetworkSettings(paymentSettings);

		MapNetwork();
		MapModels();
		MapSocial();
		MapShop();
		MapAudio();
		MapSignals();
		MapCommands();
		MapMediators();
		MapStartSignal();
	}

	// The startup commands use the modules' services, which exist once Modularity has initialised its modules
	public override void Launch()
	{
		Modularity.AddOnReadyCallback(OnModulesReady);
	}

	private void OnModulesReady()
	{
		injectionBinder.Bind<IPaymentService>().ToValue(Modularity.GetService<IPaymentService>()).CrossContext();
		InitModels();
		base.Launch();
	}

	private void MapNetwork()
	{
		// The game server's address is a setting; it points at this machine unless told otherwise
		ConnectionModel connectionModel = new ConnectionModel();
		connectionModel.Host = Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "127.0.0.1";
		connectionModel.Port = int.Parse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "7777");
		injectionBinder.Bind<IConnectionModel>().ToValue(connectionModel).CrossContext();

		NetworkHandler networkHandler = new NetworkHandler(connectionModel.Host, connectionModel.Port);
		injectionBinder.Bind<INetworkHandler>().ToValue(networkHandler).CrossContext();
		injectionBinder.Bind<ISessionModel>().ToValue(networkHandler.Session).CrossContext();
		injectionBinder.Bind<ICacheService>().ToValue(networkHandler.CacheService).CrossContext();
		injectionBinder.Bind<INetworkDataModel>().To<NetworkDataModel>().ToSingleton().CrossContext();
	}

	private void MapModels()
	{
		injectionBinder.Bind<ISaveService>().To<SaveService>().ToSingleton().CrossContext();
		injectionBinder.Bind<IPlayerDataModel>().To<PlayerDataModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<IPlayerDataLoader>().To<PlayerDataLoader>().ToSingleton().CrossContext();
		injectionBinder.Bind<LivesManager>().ToSingleton().CrossContext();
		injectionBinder.Bind<PlayerCooldownsModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<IGameModeModel>().To<GameModeModel>().ToSingleton().CrossContext();
		DeviceInfoModel deviceInfoModel = new DeviceInfoModel();
		injectionBinder.Bind<IDeviceInfoModel>().ToValue(deviceInfoModel).CrossContext();
		injectionBinder.Bind<IDeviceInfoModelSetter>().ToValue(deviceInfoModel).CrossContext();
		injectionBinder.Bind<IEpisodesModel>().To<EpisodesModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<IEpisodeLoader>().To<XmlEpisodesLoader>().ToSingleton().CrossContext();
		injectionBinder.Bind<ILevelDataModel>().To<LevelDataModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<LevelMapProgressHelper>().ToSingleton().CrossContext();
		injectionBinder.Bind<LevelMapQueue>().ToSingleton().CrossContext();
		injectionBinder.Bind<LevelLoaderVO>().ToSingleton().CrossContext();
		injectionBinder.Bind<XPromoModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<SplitrunManager>().ToSingleton().CrossContext();
		injectionBinder.Bind<LocalizationManager>().ToSingleton().CrossContext();
		injectionBinder.Bind<TrackingSharedDataModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<TrackingGameDataModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<ISplunkService>().To<SplunkService>().ToSingleton().CrossContext();
		injectionBinder.Bind<IAnalyticsService>().To<AnalyticsService>().ToSingleton().CrossContext();
		injectionBinder.Bind<IResourcesService>().To<ResourcesService>().ToSingleton().CrossContext();
		injectionBinder.Bind<IDialogTriggersParser>().To<DialogTriggersParser>().ToSingleton().CrossContext();
		injectionBinder.Bind<DialogTriggerModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<ScoreDataModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<AppRatingModel>().ToSingleton().CrossContext();
	}

	private void MapSocial()
	{
		injectionBinder.Bind<IFriendsModel>().To<FriendsModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<IFacebookUserModel>().To<FacebookUserModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<IFacebookAuthModel>().To<FacebookAuthModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<IFacebookLoginService>().To<FacebookLoginService>().ToSingleton().CrossContext();
		injectionBinder.Bind<IFacebookGraphApiService>().To<FacebookGraphApiService>().ToSingleton().CrossContext();
		injectionBinder.Bind<IFacebookImageService>().To<FacebookImageService>().ToSingleton().CrossContext();
		injectionBinder.Bind<SocialManager>().ToSingleton().CrossContext();
		injectionBinder.Bind<FacebookIncentivize>().ToSingleton().CrossContext();
		injectionBinder.Bind<IOpenGraphObjectModel>().To<OpenGraphObjectModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<IOpenGraphObjectXMLParser>().To<OpenGraphObjectXMLParser>().ToSingleton().CrossContext();
		injectionBinder.Bind<IOpenGraphStoryFactory>().To<OpenGraphStoryFactory>().ToSingleton().CrossContext();
		injectionBinder.Bind<IMessagesModel>().To<MessagesModel>().ToSingleton().CrossContext();
	}

	private void MapShop()
	{
		injectionBinder.Bind<IMonetizationItemsParser>().To<MonetizationItemsParser>().ToSingleton().CrossContext();
		injectionBinder.Bind<IMonetizationBundlesParser>().To<MonetizationBundlesParser>().ToSingleton().CrossContext();
		injectionBinder.Bind<MonetizationModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<BoosterModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<BasicSharedEnvironmentGlobals>().ToSingleton().CrossContext();
		injectionBinder.Bind<ShopItemsModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<ShopModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<PaymentShopTrackingModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<IRunningOffersModel>().To<RunningOffersModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<OfferUIHelper>().ToSingleton().CrossContext();
		injectionBinder.Bind<IShopHandler>().To<ShopHandler>().ToSingleton().CrossContext();
	}

	private void MapAudio()
	{
		injectionBinder.Bind<BalancingAudioModel>().ToSingleton().CrossContext();
		injectionBinder.Bind<SoundEntitySystem>().ToSingleton().CrossContext();
		injectionBinder.Bind<GameThemeAudioManager>().ToSingleton().CrossContext();
		injectionBinder.Bind<AudioClipNamingHelper>().ToSingleton().CrossContext();
		injectionBinder.Bind<ButtonInputSystem>().ToSingleton().CrossContext();
	}

	private void MapSignals()
	{
		injectionBinder.Bind<AskToRateAppSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<BuyBundleResponseSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<BuyLivesResponseSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<ConnectFacebookFailureSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<ConnectFacebookSuccessSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<ContactSupportSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<FBAllFriendCollectionsRequestSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<FBFriendsCollectionUpdateSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<FBSendLifeResultSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<FacebookConnectDialogCloseSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<FacebookConnectDialogFailureSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<FacebookConnectDialogSuccessSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<FriendsModelUpdatedSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<GameStateModelUpdatedSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<GetPublishPermissionSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<InviteFBFriendsResponseSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<LoadLocalGameStateSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<MessagesModelUpdatedSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<OfferExpiredSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<OfferUpdatedSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<OutOfMovesSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<PlayerProgressUpdatedSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<ProfilingEndSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<ProfilingStartSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<PublicPlayerInfoResetSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<PublicPlayerInfoUpdatedSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<ShopModelUpdatedSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<UpdateBoosterStateSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<UpdateHardCurrencySignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<UpdateShopViewSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<UpdatedLifeSignal>().ToSingleton().CrossContext();
		injectionBinder.Bind<XPromoUpdatedSignal>().ToSingleton().CrossContext();
	}

	private void MapCommands()
	{
		// Signals with commands, shared by every context
		MapCommand<AcceptPlatformMessageRequestSignal, AcceptPlatformMessageRequestCommand>();
		MapCommand<BuyHardCurrencySignal, BuyHardCurrencyCommand>();
		MapCommand<BuyLivesSignal, BuyLivesCommand>();
		MapCommand<BuyPaymentPackageSignal, BuyPaymentPackageCommand>();
		MapCommand<CloseDialogSignal, CloseDialogCommand>();
		MapCommand<ConnectFacebookRequestSignal, LoginWithSocialFeatureCommand>();
		MapCommand<ConnectToServerSignal, ConnectToServerCommand>();
		MapCommand<DialogTriggerSignal, DialogTriggerCommand>();
		MapCommand<DisconnectFacebookRequestSignal, DisconnectFacebookRequestCommand>();
		MapCommand<FBAskForFriendGateRequestSignal, FBAskForFriendGateRequestCommand>();
		MapCommand<FBAskForLifeRequestSignal, FBAskForLifeRequestCommand>();
		MapCommand<FBFriendsCollectionRequestSignal, FBFriendsCollectionRequestCommand>();
		MapCommand<FBInviteFriendRequestSignal, FBInviteFriendRequestCommand>();
		MapCommand<FBSendLifeRequestSignal, FBSendLifeRequestCommand>();
		MapCommand<FBShareStoryRequestSignal, FBShareStoryRequestCommand>();
		MapCommand<FbUserInformationRequestSignal, FbUserInformationRequestCommand>();
		MapCommand<GameModeChangeSignal, GameModeChangeCommand>();
		MapCommand<GetPaymentPackageProductInfosSignal, GetPaymentPackageProductInfoCommand>();
		MapCommand<LoadLevelSignal, LoadLevelCommand>();
		MapCommand<LoadLocalDataSignal, LoadLocalDataCommand>();
		MapCommand<LoginWithSocialFeatureSignal, LoginWithSocialFeatureCommand>();
		MapCommand<OfferStartedSignal, OfferStartedCommand>();
		MapCommand<OpenDialogSignal, OpenDialogCommand>();
		MapCommand<OpenOfferDialogSignal, OpenOfferDialogCommand>();
		MapCommand<PlaySoundEffectSignal, PlaySoundEffectCommand>();
		MapCommand<RateAppSignal, RateAppCommand>();
		MapCommand<ResetGameSignal, ResetGameCommand>();
		MapCommand<SaveLocalDataSignal, SaveLocalDataCommand>();
		MapCommand<SendPlatformMessagesRequestSignal, SendPlatformMessagesRequestCommand>();
		MapCommand<SetOffersDataSignal, SetOffersDataCommand>();
		MapCommand<ShowErrorMessageSignal, ShowErrorMessageCommand>();
		MapCommand<ShowRewardDialogSignal, ShowRewardDialogCommand>();
		MapCommand<WriteLocalPlayerCooldownsSignal, WriteLocalPlayerCooldownsCommand>();

		// Tracking
		MapCommand<TrackBannerCrossPromotionSignal, TrackBannerCrossPromotionCommand>();
		MapCommand<TrackBoardLoadingSignal, TrackBoardLoadingCommand>();
		MapCommand<TrackCheckoutSignal, TrackCheckoutCommand>();
		MapCommand<TrackConnectionSignal, TrackConnectionCommand>();
		MapCommand<TrackFacebookConnectionSignal, TrackFacebookConnectionCommand>();
		MapCommand<TrackFacebookInvitationSignal, TrackFacebookInvitationCommand>();
		MapCommand<TrackFacebookUserDataSignal, TrackFacebookUserDataCommand>();
		MapCommand<TrackFirstInstanceSignal, TrackFirstInstanceCommand>();
		MapCommand<TrackGamePaymentShopClickSignal, TrackGamePaymentShopClickCommand>();
		MapCommand<TrackImpressionSignal, TrackImpressionCommand>();
		MapCommand<TrackInvalidSessionIdSignal, TrackInvalidSessionIdCommand>();
		MapCommand<TrackMapLoadingSignal, TrackMapLoadingCommand>();
		MapCommand<TrackMobileDeviceInformationSignal, TrackMobileDeviceInformationCommand>();
		MapCommand<TrackNetworkHandlerErrorSignal, TrackNetworkHandlerErrorCommand>();
		MapCommand<TrackOpenGraphStorySignal, TrackOpenGraphStoryCommand>();
		MapCommand<TrackPushNotificationOpenSignal, TrackPushNotificationOpenCommand>();
		MapCommand<TrackPushNotificationSentSignal, TrackPushNotificationSentCommand>();
		MapCommand<TrackShopClicksSignal, TrackShopClicksCommand>();
		MapCommand<TrackShopLoadedSignal, TrackShopLoadedCommand>();
		MapCommand<TrackTutorialStateSignal, TrackTutorialStateCommand>();

		MapCommand<AskToRateAppSignal, OpenAppRatingDialogCommand>();
	}

	// A signal bound cross-context first, so every context dispatches the one its command listens to
	private void MapCommand<TSignal, TCommand>()
	{
		if (injectionBinder.GetBinding<TSignal>() == null)
		{
			injectionBinder.Bind<TSignal>().ToSingleton().CrossContext();
		}
		commandBinder.Bind<TSignal>().To<TCommand>();
	}

	private void MapMediators()
	{
		// Dialogs and views with no context of their own come to the first context, this one
		mediationBinder.Bind<CloseAppDialogView>().To<CloseAppDialogMediator>();
		mediationBinder.BindView<ConnectionLostDialog>().ToAbstraction<IConnectionLostDialog>().To<ConnectionLostDialogMediator>();
		mediationBinder.Bind<ErrorView>().To<ErrorViewMediator>();
		mediationBinder.BindView<FacebookConnectionDialog>().ToAbstraction<IFacebookConnectionDialog>().To<FacebookConnectionDialogMediator>();
		mediationBinder.Bind<FacebookFriendsDialogView>().To<FacebookFriendsDialogMediator>();
		mediationBinder.Bind<GetLivesDialog>().To<GetLivesDialogMediator>();
		mediationBinder.BindView<HardCurrencyShopDialog>().ToAbstraction<IHardCurrencyShopDialog>().To<HardCurrencyShopDialogMediator>();
		mediationBinder.Bind<LoseDialogView>().To<LoseDialogMediator>();
		mediationBinder.BindView<OfferStarterPackageDialogView>().ToAbstraction<IOfferStarterPackageDialogView>().To<OfferStarterPackageDialogMediator>();
		mediationBinder.BindView<PurchaseBoosterDialogView>().ToAbstraction<IPurchaseBoosterDialog>().To<PurchaseBoosterDialogMediator>();
		mediationBinder.Bind<PurchaseDialogView>().To<PurchaseDialogMediator>();
		mediationBinder.Bind<RewardDialogView>().To<RewardDialogMediator>();
		mediationBinder.Bind<SettingsDialogView>().To<SettingsDialogMediator>();
		mediationBinder.Bind<StartDialogView>().To<StartDialogMediator>();
		mediationBinder.Bind<SuggestAppRatingDialog>().To<SuggestAppRatingDialogMediator>();
		mediationBinder.Bind<ThanksForVotingDialog>().To<ThanksForVotingDialogMediator>();
		mediationBinder.Bind<TutorialDialogView>().To<TutorialDialogMediator>();
		mediationBinder.Bind<WelcomeScreenView>().To<WelcomeScreenMediator>();
		mediationBinder.Bind<WinDialogView>().To<WinDialogMediator>();
		mediationBinder.Bind<XPromoDialogView>().To<XPromoDialogMediator>();
		mediationBinder.BindView<FacebookFriendCellView>().ToAbstraction<IFacebookFriendCellView>().To<FacebookFriendCellMediator>();
		mediationBinder.Bind<FacebookIncentivizeButtonView>().To<FacebookIncentivizeButtonMediator>();
		mediationBinder.Bind<FireworksView>().To<FireworksMediator>();
		mediationBinder.Bind<FloaterView>().To<FloaterMediator>();
		mediationBinder.BindView<HighScoreListItemRenderer>().ToAbstraction<IHighScoreListItemRenderer>().To<HighScoreListItemRendererMediator>();
		mediationBinder.BindView<HighScoresView>().ToAbstraction<IHighScoresView>().To<HighScoresMediator>();
		mediationBinder.Bind<ObjectiveFloaterView>().To<ObjectiveFloaterMediator>();
		mediationBinder.Bind<OutOfMovesFloaterView>().To<OutOfMovesFloaterMediator>();
		mediationBinder.Bind<PayoutListItemRenderer>().To<PayoutListItemRendererMediator>();
		mediationBinder.Bind<StarsBarView>().To<StarsBarMediator>();
	}

	private void MapStartSignal()
	{
		commandBinder.GetBinding<StartSignal>()
			.To<PuzzlerTrackingConfigCommand>()
			.To<LoadLocalDataCommand>()
			.To<ReadLocalPlayerCooldownsCommand>()
			.To<LoadAndParseOpenGraphObjectsCommand>()
			.To<LoadAndParseDialogTriggersCommand>()
			.To<LoadAndParseMonetizationDefinitionsCommand>()
			.To<LoadAndParseScoreDefinitionsCommand>()
			.To<LoadAndParseShopItemsCommand>()
			.To<LoadAndParseAudioDefinitionsCommand>()
			.To<InitCasualUICommand>()
			.To<ConfigCasualUICommand>()
			.To<OffersConfig>()
			.To<ConnectToServerCommand>()
			.To<TrackClientLoadCommand>()
			.InSequence();
	}

	// What the app needs ready before its startup commands run
	private void InitModels()
	{
		injectionBinder.GetInstance<IPlayerDataLoader>().Load();
		injectionBinder.GetInstance<IEpisodeLoader>().LoadData();
		// Once the server puts the player in a split-run group, the levels again: that group's variants replace them
		injectionBinder.GetInstance<INetworkHandler>().PlayerTestCaseUpdated += (name, group) => injectionBinder.GetInstance<IEpisodeLoader>().LoadData();

		// The audio objects of the Root scene: the mixer and one clip player per channel
		GameObject audio = GameObject.Find("Audio");
		injectionBinder.GetInstance<SoundEntitySystem>().InitAudioSystem(Resources.Load<AudioMixer>("Audio/PuzzlerAudioMixer"),
			audio.transform.Find("Notification").GetComponent<AudioClipComponent>(),
			audio.transform.Find("UI").GetComponent<AudioClipComponent>(),
			audio.transform.Find("Music").GetComponent<AudioClipComponent>(),
			audio.transform.Find("GFX").GetComponent<AudioClipComponent>(),
			audio.transform.Find("CreatureFX").GetComponent<AudioClipComponent>(),
			audio.transform);

		injectionBinder.GetInstance<IShopHandler>();

		injectionBinder.injector.Inject(contextView.gameObject.AddComponent<PuzzlerRootUpdater>(), false);
	}
}
