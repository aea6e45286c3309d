/**
 * The OfferStartedCommand is triggered when an offer is started.
 */
using strange.extensions.command.impl;
using Com.ElroRia.CasualUI;

public class OfferStartedCommand : Command
{
    [Inject]
    public OfferDescriptionVO OfferDescriptionVo { get; set; }

    [Inject]
    public OpenOfferDialogSignal OpenOfferDialogSignal { get; set; }

    public override void Execute()
    {
        // Only forwards the injected offer, wrapped, to the dialog signal.
        OpenOfferDialogSignal.Dispatch(new OpenOfferDialogVo( OfferDescriptionVo ));
    }
}
