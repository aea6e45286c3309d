namespace Casual.GameServices.Facebook.Unity
{
	/// <summary>
	/// Inside namespace Casual.GameServices.Facebook.Commands, "using Facebook.Unity;" names this namespace:
	/// hands on to the Facebook SDK's AccessToken.
	/// </summary>
	public static class AccessToken
	{
		public static global::Facebook.Unity.AccessToken CurrentAccessToken
		{
			get { return global::Facebook.Unity.AccessToken.CurrentAccessToken; }
		}
	}
}
