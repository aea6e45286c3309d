using strange.extensions.command.impl;
using Com.ElroRia.CasualUI;

/// <summary>
/// Keeps the player's rating, so it is not suggested again, and thanks the player for it.
/// </summary>
public class RateAppCommand : Command
{
	[Inject]
	public AppRatingModel AppRatingModel{get;set;}

	[Inject]
	public int Stars {get;set;}

	public override void Execute ()
	{
		AppRatingModel.SetRated(Stars);
		CasualUIManager.Instance.CreateWindowFromDescriptor( new OpenDialogVO( UIDescriptor.THANKS_FOR_VOTING, new GenericUIPropertiesVO(), true ), true );
	}
}
