using System;
using System.Collections.Generic;
using Core.Payment;
using com.elroria.ggLog;
using Newtonsoft.Json;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands;

/// <summary>
/// The shop of store packages. It starts the store (IPaymentService), asks the game server for the packages
/// (MOBILE_PAY_REQUEST_PACKAGE) when connected, has the store fill in their product infos and then lists them
/// (PaymentPackages, UpdateShopViewSignal). BuyProduct buys one through BuyPaymentPackageSignal; after a paid
/// purchase SYNC_GAME_DATA brings the hard currency the server credited.
/// </summary>
public class ShopHandler : IShopHandler
{
    private const string MetaDataId = "metaData";

    [Inject]
    public INetworkHandler NetworkHandler { get; set; }

    [Inject]
    public IPaymentService PaymentService { get; set; }

    [Inject]
    public UpdateShopViewSignal UpdateShopViewSignal { get; set; }

    [Inject]
    public BuyPaymentPackageSignal BuyPaymentPackageSignal { get; set; }

    public event Action shopInitialized;
    public event Action<string> purchaseSucceeded;
    public event Action<PaymentErrorVO> purchaseFailed;
    public event Action packagesReady;

    public PaymentPackage[] PaymentPackages { get; set; }

    public IGamePaymentPackage[] GamePaymentPackages
    {
        get { return PaymentPackages; }
    }

    [PostConstruct]
    public void Init()
    {
        NetworkHandler.AddPostprocessHandler((int)CoreCommands.MOBILE_PAY_REQUEST_PACKAGE, OnPaymentPackagesReceived);
        NetworkHandler.Connected += RequestPaymentPackages;

        PaymentService.OnProductInfosReceived += OnProductInfosReceived;
        PaymentService.OnPurchaseSuccess += OnPurchaseSuccess;
        PaymentService.OnPurchaseFailed += OnPurchaseFailed;
        PaymentService.Init(OnShopInitialized);
    }

    private void OnShopInitialized(bool success)
    {
        GGLog.Log("Store initialized: " + success, LogMessageType.SHOP);
        if (shopInitialized != null)
        {
            shopInitialized();
        }

        if (NetworkHandler.IsConnected)
        {
            RequestPaymentPackages();
        }
    }

    private void RequestPaymentPackages()
    {
        NetworkHandler.Request(CoreCommands.MOBILE_PAY_REQUEST_PACKAGE);
    }

    private void OnPaymentPackagesReceived(NetworkAttachable processedData)
    {
        if (processedData == null || !processedData.ContainsKey(NetworkAttachments.PaymentPackages))
        {
            GGLog.LogWarning("No payment packages from the server", LogMessageType.SHOP);
            return;
        }

        PaymentService.GetProductInfos(processedData.TryGet<PaymentPackage[]>(NetworkAttachments.PaymentPackages));
    }

    private void OnProductInfosReceived(IGamePaymentPackage[] packages)
    {
        if (packages == null)
        {
            GGLog.LogWarning("The store gave no product infos", LogMessageType.SHOP);
            return;
        }

        List<PaymentPackage> paymentPackages = new List<PaymentPackage>();
        foreach (IGamePaymentPackage package in packages)
        {
            PaymentPackage paymentPackage = package as PaymentPackage;
            if (paymentPackage != null)
            {
                paymentPackages.Add(paymentPackage);
            }
        }
        PaymentPackages = paymentPackages.ToArray();

        if (packagesReady != null)
        {
            packagesReady();
        }
        UpdateShopViewSignal.Dispatch();
    }

    public void SetUserPing(string PlayerID, string InstanceID, string NetworkID, string GameID)
    {
        Dictionary<string, string> ping = new Dictionary<string, string>
        {
            { "PlayerID", PlayerID },
            { "InstanceID", InstanceID },
            { "NetworkID", NetworkID },
            { "GameID", GameID }
        };
        PaymentService.SetUserPing(JsonConvert.SerializeObject(ping));
    }

    public void BuyProduct(string productId)
    {
        PaymentPackage package = PaymentPackages == null ? null : Array.Find(PaymentPackages, p => p.ProductIdentifier == productId);
        if (package == null)
        {
            GGLog.LogWarning("No payment package " + productId, LogMessageType.SHOP);
            return;
        }

        BuyPaymentPackageSignal.Dispatch(package);
    }

    private void OnPurchaseSuccess(string productId)
    {
        if (purchaseSucceeded != null)
        {
            purchaseSucceeded(productId);
        }
        NetworkHandler.Request(GameCommands.SYNC_GAME_DATA);
    }

    private void OnPurchaseFailed(PaymentErrorVO error)
    {
        if (purchaseFailed != null)
        {
            purchaseFailed(error);
        }
    }

    /// <summary>
    /// The package whose "metaData" entry names the offer's type and the shop item for the player's lifetime value.
    /// </summary>
    public IGamePaymentPackage GetSpecialShopItemForOffer(OfferDescriptionVO offerDescription, long playerLtv)
    {
        if (PaymentPackages == null)
        {
            return null;
        }

        string shopItemName = offerDescription.GetShopItemName((int)playerLtv);
        foreach (PaymentPackage package in PaymentPackages)
        {
            if (package.custom == null)
            {
                continue;
            }
            foreach (PaymentPackageItem item in package.custom)
            {
                if (item.id == MetaDataId && item.data != null
                    && item.data.type == offerDescription.OfferType.ToString()
                    && item.data.item == shopItemName)
                {
                    return package;
                }
            }
        }
        return null;
    }
}
