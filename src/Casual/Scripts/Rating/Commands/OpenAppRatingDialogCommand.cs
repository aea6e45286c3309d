/*
 * Opens the app-rating suggestion dialog through the UI manager when the rating model says a
 * suggestion is due. Otherwise the command does nothing.
 */
using strange.extensions.command.impl;
using Com.ElroRia.CasualUI;

public class OpenAppRatingDialogCommand : Command
{
	[Inject]
	public AppRatingModel AppRatingModel{get;set;}

	[Inject]
	public OpenDialogSignal OpenDialogSignal{get;set;}

	[Inject]
	public int LevelNumber {get;set;}

	public override void Execute ()
	{
		if( AppRatingModel.ShouldRatingBeSuggested() )
		{
            CasualUIManager.Instance.CreateWindowFromDescriptor( new OpenDialogVO( "SuggestAppRatingDialog", new GenericUIPropertiesVO(), true ), true );
        }
    }
}
