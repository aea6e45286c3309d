using strange.extensions.command.impl;

/// <summary>
/// Reads the player's Facebook profile into the Facebook user model (the service does nothing when not signed in).
/// </summary>
public class FbUserInformationRequestCommand : Command
{
	[Inject]
	public IFacebookGraphApiService FacebookGraphApiService { get; set; }

	public override void Execute()
	{
		FacebookGraphApiService.GetUserInformation(null);
	}
}
