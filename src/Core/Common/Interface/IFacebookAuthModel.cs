/*
 * Facebook auth state: access token, received flag, app id and token expiry time.
 */
using System;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IFacebookAuthModel
	{
		string AccessToken { get; set; }

		bool TokenReceived { get; set; }

		string AppId { get; set; }

		DateTime AccessTokenExpiresAt { get; set; }
	}
}
