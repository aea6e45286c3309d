using strange.extensions.command.impl;
using Com.ElroRia.CasualUI;

/// <summary>
/// Answers BuyHardCurrencySignal: opens the hard-currency shop dialog
/// </summary>
public class BuyHardCurrencyCommand : Command
{
    [Inject]
    public OpenDialogSignal OpenDialogSignal { get; set; }

    public override void Execute()
    {
        OpenDialogSignal.Dispatch(new OpenDialogVO(UIDescriptor.ShopDialog, new HardCurrencyShopOpeningVO(), true));
    }
}
