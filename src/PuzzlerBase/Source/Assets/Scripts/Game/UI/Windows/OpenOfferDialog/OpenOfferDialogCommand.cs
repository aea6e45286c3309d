/*
 * Opens a dialog for an offer. The request is dropped if the offer has expired, if the helper
 * yields no dialog descriptor, or if another window is already visible.
 */
using Com.ElroRia.CasualUI;
using strange.extensions.command.impl;

public class OpenOfferDialogCommand : Command
{
    [Inject]
    public OpenOfferDialogVo OpenOfferDialogVo { get; set; }

    [Inject]
    public OpenDialogSignal OpenDialogSignal { get; set; }

    [Inject]
    public OfferUIHelper OfferUIHelper { get; set; }

    public override void Execute()
    {
        if (OpenOfferDialogVo.Offer.IsExpired())
        {
            return;
        }

        OpenDialogVO vo = OfferUIHelper.GetOpenDialogVOForOffer(OpenOfferDialogVo.Offer);
        if (vo == null)
	        return;

	    if(CasualUIManager.Instance.VisibleWindowsCount == 0)
        	CasualUIManager.Instance.CreateWindowFromDescriptor(vo, true);
    }
}
