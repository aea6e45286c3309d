/*
 * Window properties for the starter package dialog: the offer, an optional dummy payment package,
 * and fixed open and close sound names.
 */
using Com.ElroRia.CasualUI;

public class OfferStarterPackageDialogPropertiesVo : IUIPropertiesVO
{
    public OfferDescriptionVO Offer;
    public PaymentPackageVO DummyPaymentPackage;

    public OfferStarterPackageDialogPropertiesVo(OfferDescriptionVO offer, PaymentPackageVO dummyPaymentPackageVO = null)
    {
        Offer = offer;
        // This stays null unless the caller supplies one.
        DummyPaymentPackage = dummyPaymentPackageVO;
    }

    public string OpenSound
    {
        get { return "UI_MenuOpen"; }
    }

    public string CloseSound
    {
        get { return "UI_MenuClose"; }
    }
}
