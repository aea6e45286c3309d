using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Com.Cytavik.Puzzler.Runtime;
using Com.ElroRia.CasualUI;
using Core.Payment;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The hard-currency shop and the purchases with hard currency, through the dialogs as the player meets them
[Collection("Contexts")]
public class ShopTests : IDisposable
{
	private readonly GameServer _server = new GameServer(0);
	private readonly TextWriter _console = Console.Error, _out = Console.Out;
	private readonly StringWriter _log = new StringWriter();
	private readonly TextWriter _writer;

	public ShopTests()
	{
		_server.Start();
		Environment.SetEnvironmentVariable("GAME_SERVER_PORT", _server.Port.ToString());
		Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "Game-shop-" + Guid.NewGuid().ToString("N")));
		Reset(typeof(Application), "s_persistentDataPath");
		Reset(typeof(PlayerPrefs), "s_values");
		PlayerLoop.Reset();
		Context.firstContext = null;
		Reset(typeof(PuzzlerRootContextView), "_instance");
		Reset(typeof(PuzzlerRootContext), "_instance");
		_writer = TextWriter.Synchronized(_log);
		Console.SetError(_writer);
		Console.SetOut(_writer);
		Scenes.Register();
		SceneManager.LoadSceneAsync("Root");
		Program.Run(1f);
		Until(() => Get<IShopHandler>().PaymentPackages != null && Log.Contains("[NETWORK] Game state: lives"));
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
		Reset(typeof(Application), "s_persistentDataPath");
		Reset(typeof(PlayerPrefs), "s_values");
	}

	private static void Reset(Type type, string field)
	{
		type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	// the server's and the socket's threads write the log while the test reads it
	private string Log { get { lock (_writer) return _log.ToString(); } }

	private static T Get<T>()
	{
		return PuzzlerRootContext.Instance.injectionBinder.GetInstance<T>();
	}

	// the server answers on its own thread: play on until the condition holds
	private static void Until(Func<bool> condition)
	{
		System.Threading.SpinWait.SpinUntil(() => { Program.Run(0.1f); return condition(); }, 15000);
	}

	private static void Click(string name)
	{
		typeof(Program).GetMethod("Click", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { name });
		Program.Run(0.5f);
	}

	private static void OpenGetLivesDialog(int lives, int hardCurrency)
	{
		Get<IPlayerDataModel>().lives = lives;
		Get<IPlayerDataModel>().hardcurrency = hardCurrency;
		// from the map, as its lives panel opens it: the welcome screen is gone by then
		CasualUIManager.Instance.DestroyWindow("WelcomeScreenDialog");
		Program.Run(0.5f);
		CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("GetLivesDialog", new GenericUIPropertiesVO(), true), true);
		Program.Run(0.5f);
	}

	[Fact]
	public void GetLivesDialogBuysLivesWithHardCurrencyOnTheServer()
	{
		OpenGetLivesDialog(4, 30);

		Click("Buy");
		Until(() => Get<IPlayerDataModel>().hardcurrency == 21);

		Assert.Contains("BUY_LIVES OK, hard currency 21, lives 5", Log);
		Assert.Equal(PuzzlerGameConstants.MAX_LIVES, Get<IPlayerDataModel>().lives);
		Assert.DoesNotContain("GetLivesDialog", Program.Screen());
	}

	[Fact]
	public void NotEnoughHardCurrencyForLivesOpensTheShopWithItsPackages_WhosePurchaseIsRefused()
	{
		OpenGetLivesDialog(4, 3);

		Click("Buy");
		string shop = Program.Screen();
		Click("BuyPackage");

		Assert.DoesNotContain("BUY_LIVES", Log);
		Assert.Contains("[Dialogs] ShopDialog", shop);
		Assert.Equal(2, Regex.Matches(shop, "button BuyPackage").Count);
		Assert.Contains("_regularAmount: 50", shop);
		Assert.Contains("_regularPrice: 0.99", shop);
		Assert.Contains("Purchase of hc_small refused: unpaid", Log);
		Assert.Contains("Your purchase could not be completed.", Program.Screen());
	}

	[Fact]
	public void PackageWithoutStoreInfosIsNotListed_AndItsPurchaseFailsWithTheFailureDialog()
	{
		var bare = new PaymentPackage { basePackageName = "hc_bare", packageName = "hc_bare" };
		Get<IShopHandler>().PaymentPackages = Get<IShopHandler>().PaymentPackages.Append(bare).ToArray();

		Get<BuyHardCurrencySignal>().Dispatch();
		Program.Run(0.5f);
		Assert.Equal(2, Regex.Matches(Program.Screen(), "button BuyPackage").Count);
		Get<IShopHandler>().BuyProduct("hc_bare");
		Program.Run(0.5f);

		Assert.Contains("Package doesn't have shop data", Log);
		Assert.Contains("Your purchase could not be completed.", Program.Screen());
	}

	[Fact]
	public void StoreAnswerWithoutProductInfosLeavesTheShopAsItWas_AndReleasesTheInfoCommand()
	{
		PaymentPackage[] packages = Get<IShopHandler>().PaymentPackages;
		var signal = Get<GetPaymentPackageProductInfosSignal>();

		PaymentShopGooglePlay.MissNextProductInfosForTest();
		signal.Dispatch(packages);

		Assert.Contains("Core Payment did not pass a IGamePaymentPackage[]!", Log);
		Assert.Contains("The store gave no product infos", Log);
		Assert.True(Get<ShopModel>().IsEmpty);
		Assert.Same(packages, Get<IShopHandler>().PaymentPackages);

		// released: the next answer is taken once
		signal.Dispatch(packages);
		Assert.Equal(2, Get<ShopModel>().Count());
	}

	[Fact]
	public void RunningStarterPackageOfferOpensItsDialog()
	{
		const string offer = "[{\"questId\":7,\"state\":\"RUNNING\",\"remainingSeconds\":3600,\"maxIterations\":1,\"offerDescription\":"
			+ "{\"autoAccept\":false,\"visualComponents\":[{\"type\":\"starterpackage\",\"dialogueName\":\"StarterPackageDialog\",\"shopItemName\":\"starter\"}]}}]";
		CasualUIManager.Instance.DestroyWindow("WelcomeScreenDialog");
		_server.RunningOffers = offer;

		Get<INetworkHandler>().Request(CoreCommands.GET_RUNNING_OFFERS);
		Until(() => Get<IRunningOffersModel>().GetTopRunningOffers.Count == 1);
		OfferDescriptionVO running = Get<IRunningOffersModel>().GetTopRunningOffers.Single();
		Get<OpenOfferDialogSignal>().Dispatch(new OpenOfferDialogVo(running));
		Program.Run(0.5f);

		Assert.Equal(OfferTypeEnum.starterpackage, running.OfferType);
		Assert.Equal("StarterPackageDialog", running.DialogName);
		Assert.Contains("[Dialogs] StarterPackageDialog", Program.Screen());
	}
}
