/*
 * Buys one injected payment package through IPaymentService and reports the outcome. Execute
 * subscribes to the success and failure events, retains the command and starts the purchase.
 * Whichever event arrives first unsubscribes both handlers, opens PurchaseDialog with a
 * PaymentResultDialogVO and releases the command. A coroutine started alongside calls
 * CloseLockPanel after 60 seconds regardless of the outcome.
 */
using strange.extensions.command.impl;
using UnityEngine;
using com.elroria.ggLog;
using Com.ElroRia.CasualUI;
using Core.Payment;

public class BuyPaymentPackageCommand : Command
{
    [Inject]
    public IGamePaymentPackage GamePaymentPackage { get; set; }
    [Inject]
    public IPaymentService Service { get; set; }
    [Inject]
    public OpenDialogSignal OpenDialogSignal { get; set; }
    [Inject]
    public CloseDialogSignal CloseDialogSignal { get; set; }

    public override void Execute()
    {
        BuyPaymentPackages();
    }

    private void BuyPaymentPackages()
    {
        OpenLockPanel();
        CoroutineHelper.Start(OnLockTimeout());
        
        // Handlers and Retain come before BuyPackage so that a result delivered during the call is
        // still caught, and its Release follows the Retain.
        Service.OnPurchaseSuccess += OnPurchaseSuccess;
        Service.OnPurchaseFailed += OnPurchaseFailed;
        Retain();
        Service.BuyPackage(GamePaymentPackage); 
    }

    private System.Collections.IEnumerator OnLockTimeout()
    {
        yield return new WaitForSeconds(60f);

        CloseLockPanel();
    }

    /// <summary>
    /// Handlers are removed first so a later event from the service cannot reach this command
    /// again.
    /// </summary>
    private void OnPurchaseFailed(PaymentErrorVO paymentErrorVO)
    {
        CloseLockPanel();
        RemoveListeners();

        PaymentResultDialogVO vo = new PaymentResultDialogVO();
        vo.Title = Localize.Text("currencyShop_failedPayment_title");
        vo.Description = Localize.Text("currencyShop_failedPayment_desc");
        vo.PaymentResult = false;
        vo.HardCurrencyPackageCellVO = GamePaymentPackage;
        
        GGLog.Log("Purchase failed!", LogMessageType.NETWORK);
        GGLog.Log(paymentErrorVO.ErrorCode+": "+paymentErrorVO.Description, LogMessageType.NETWORK);
        OpenDialogSignal.Dispatch(new OpenDialogVO(UIDescriptor.PurchaseDialog, vo));
        Release();
    }

    private void OnPurchaseSuccess(string value)
    {
        CloseLockPanel();
        RemoveListeners();

        // The cast requires the injected package to be a PaymentPackage; its currency2 fills the
        // addedGold placeholder.
        PaymentPackage paymentPackageVO = (PaymentPackage) GamePaymentPackage;

        PaymentResultDialogVO vo = new PaymentResultDialogVO();
        vo.Title = Localize.Text("currencyShop_succesfulPayment_title");
        vo.Description = Localize.Text("currencyShop_succesfulPayment_desc", new System.Collections.Hashtable { { "addedGold", paymentPackageVO.currency2 } });
        vo.HardCurrencyPackageCellVO = GamePaymentPackage;
        vo.PaymentResult = true;

        GGLog.Log("Purchase succeded!", LogMessageType.NETWORK);
        decimal price;
        // Analytics is sent only if the store price string parses as a currency in the current
        // culture; for example, "$4.99" under en-US gives 4.99. Otherwise the transaction is
        // skipped, but the dialog still opens.
        if (decimal.TryParse(paymentPackageVO.ShopData.PriceAsString, System.Globalization.NumberStyles.Currency,
            System.Globalization.CultureInfo.CurrentCulture, out price))
        {
            UnityEngine.Analytics.Analytics.Transaction(paymentPackageVO.ShopData.Title,
                price, paymentPackageVO.ShopData.Currency);
        }
        OpenDialogSignal.Dispatch(new OpenDialogVO(UIDescriptor.PurchaseDialog, vo));
        Release();
    }

    private void RemoveListeners()
    {
        Service.OnPurchaseSuccess -= OnPurchaseSuccess;
        Service.OnPurchaseFailed -= OnPurchaseFailed;
    }

    private void OpenLockPanel()
    {
    }

    private void CloseLockPanel()
    {
    }
}
