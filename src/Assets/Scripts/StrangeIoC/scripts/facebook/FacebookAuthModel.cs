using System;

/// <summary>
/// The Facebook access token the player signed in with.
/// </summary>
public class FacebookAuthModel : IFacebookAuthModel
{
	public string AccessToken { get; set; }

	public bool TokenReceived { get; set; }

	public string AppId { get; set; }

	public DateTime AccessTokenExpiresAt { get; set; }
}
