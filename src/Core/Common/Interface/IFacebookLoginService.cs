/*
 * Facebook login flow with init, login for read or publish permissions, token refresh, credential
 * saving and user data fetch, plus success flags for permissions and refresh.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IFacebookLoginService
	{
		bool PermissionsSuccess { get; }

		bool RefreshTokenSuccess { get; }

		bool ManualConnection { get; set; }

		void InitializeFb();

		void LoginWithPublishPermissions();

		void CheckReadPermissions();

		void LoginWithReadPermissions();

		void SaveCredentials();

		void GetUserData();

		void RefreshCurrentAccessToken();
	}
}
