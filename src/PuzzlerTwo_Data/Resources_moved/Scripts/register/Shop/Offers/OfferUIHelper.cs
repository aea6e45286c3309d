/*
 * Builds the dialog request for an offer: only a starter package with seconds left yields a
 * StarterPackageDialog request, and every other case returns null.
 */
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using Facebook.MiniJSON;
using com.elroria.ggLog;

public class OfferUIHelper
{
    public OpenDialogVO GetOpenDialogVOForOffer(OfferDescriptionVO offer)
    {
        if (offer.GetSecondsLeft() <= 0) return null;
        switch (offer.OfferType)
        {
            case OfferTypeEnum.starterpackage:
            	return new OpenDialogVO("StarterPackageDialog", new OfferStarterPackageDialogPropertiesVo(offer, null), true);

            default:
                return null;
        }
    }
}
