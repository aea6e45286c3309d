using strange.extensions.command.impl;
using Com.ElroRia.CasualUI;

/// <summary>
/// Answers BuyLivesSignal: opens the get-lives dialog, where lives are bought with hard currency or asked from friends
/// </summary>
public class BuyLivesCommand : Command
{
    [Inject]
    public OpenDialogSignal OpenDialogSignal { get; set; }

    public override void Execute()
    {
        OpenDialogSignal.Dispatch(new OpenDialogVO(UIDescriptor.GET_LIVES, new GenericUIPropertiesVO(), true));
    }
}
