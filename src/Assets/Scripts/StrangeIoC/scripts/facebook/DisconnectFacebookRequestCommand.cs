using com.elroria.ggLog;
using strange.extensions.command.impl;

/// <summary>
/// Signs out of Facebook and forgets the player's Facebook data.
/// </summary>
public class DisconnectFacebookRequestCommand : Command
{
	[Inject]
	public SocialManager SocialManager { get; set; }

	[Inject]
	public IFacebookUserModel FacebookUserModel { get; set; }

	[Inject]
	public IFacebookAuthModel FacebookAuthModel { get; set; }

	public override void Execute()
	{
		GGLog.Log("DisconnectFacebookRequestCommand: signing out of Facebook", LogMessageType.FACEBOOK);
		SocialManager.Disconnect();
		FacebookUserModel.Reset();
		FacebookAuthModel.AccessToken = null;
		FacebookAuthModel.TokenReceived = false;
	}
}
