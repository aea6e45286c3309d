/*
 * Command that starts a connection through the injected SocialManager when executed.
 */
using strange.extensions.command.impl;

public class LoginWithSocialFeatureCommand : Command
{
	[Inject]
	public INetworkHandler NetworkHandler { get; set; }

	[Inject]
	public SocialManager SocialManager { get; set; }

	public override void Execute()
	{
		SocialManager.Connect();
	}
}
