/*
 * Carries a purchase outcome to the purchase dialog: BuyPaymentPackageCommand fills title,
 * description, result flag and package, and PurchaseDialogMediator reads PaymentResult and
 * Description; both sound names are fixed.
 */
using Core.Payment;
using Com.ElroRia.CasualUI;

internal class PaymentResultDialogVO : IUIPropertiesVO
{
    public string Title { get; set; }
    public string Description { get; set; }
    public bool PaymentResult;
    public IGamePaymentPackage HardCurrencyPackageCellVO;

    public string OpenSound
    {
        get { return "UI_MenuOpen"; }
    }

    public string CloseSound
    {
        get { return "UI_MenuClose"; }
    }
}
