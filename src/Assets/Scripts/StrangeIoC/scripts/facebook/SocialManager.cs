/*
 * Wraps the Facebook Unity SDK for login, token persistence and profile loading. Construction
 * starts SDK init, and InitCallback then restores a token saved in Preferences. If the SDK reports
 * a login, it refreshes that token and raises Connected. Connect opens the read-permission login,
 * and AuthCallback then stores the token, fills the injected user and auth models, dispatches
 * friend and tracking signals and calls UpdateProfile. UpdateProfile's image request ends in
 * ProfilePhotoCallback, which raises ProfileUpdated. AuthCallback relies on injected members,
 * which are set only after construction.
 */
using System;
using System.IO;
using Facebook.Unity;
using System.Collections;
using System.Collections.Generic;

using com.elroria.puzzlerone.common.preferences;
using com.elroria.cyleNor;

using strange.extensions.mediation.impl;

using UnityEngine;

public class SocialManager
{
	/// <summary>
	/// Preference keys under which StoreAccessToken saves the token fields and RetrieveAccessToken
	/// reads them back.
	/// </summary>
	public const string FacebookToken = "facebook_token";
	public const string FacebookLastRefresh = "facebook_lastRefresh";
	public const string FacebookExpirationTime = "facebook_expiration";
	public const string FacebookId = "facebook_id";

	private ISessionModel _sessionModel;

	private AccessToken _currentAccessToken;
	/// <summary>
	/// Read permissions asked for at login. RetrieveAccessToken also attaches this list to a
	/// restored token, because permissions are not saved.
	/// </summary>
	private readonly List<string> perms = new List<string>(){"public_profile", "user_friends"};

	private UserInfoFacebookDataVO _facebookProfile;

	private bool _isInitialized;

	/// <summary>
	/// Connected gets the Facebook user id, either from a fresh login or from a session restored
	/// during init.
	/// </summary>
	public Action<string> Connected;
	public Action Disconnected;
	public Action<UserInfoFacebookDataVO> ProfileUpdated;

	/// <summary>
	/// SDK init starts here, before property injection has filled the injected members.
	/// </summary>
	public SocialManager ()
	{
		InitDelegate();
	}

	[Inject]
	public ConnectFacebookSuccessSignal ConnectFacebookSuccessSignal { get; set; }
	[Inject]
	public ConnectFacebookFailureSignal ConnectFacebookFailureSignal { get; set; }
	[Inject]
	public IFacebookUserModel FacebookUserModel { get; set; }
	[Inject]
	public IFacebookAuthModel FacebookAuthModel { get; set; }
	[Inject]
	public IFacebookImageService FacebookImageService { get; set; }
	[Inject]
	public FBAllFriendCollectionsRequestSignal FBAllFriendCollectionsRequestSignal { get; set; }
	[Inject]
	public TrackFacebookConnectionSignal TrackFacebookConnectionSignal { get; set; }
	[Inject]
	public TrackFacebookUserDataSignal TrackFacebookUserDataSignal { get; set; }

	[Inject]
	public FBFriendsCollectionRequestSignal FbFriendsCollectionRequestSignal { get; set; }
	
	// ############################################################################### TOKEN HANDLING ###############################################################################
	
	public void StoreAccessToken(AccessToken token)
	{
		// A null token is ignored. Dates are written with a zone offset so that DateTime.Parse in
		// RetrieveAccessToken can read them back, and last refresh is written only when present.
		if (token != null)
		{
			Preferences.SetString (FacebookToken, token.TokenString);
			Preferences.SetString (FacebookExpirationTime, token.ExpirationTime.ToString ("yyyy-MM-ddTHH:mm:sszzz"));
			
			if(token.LastRefresh != null) 
			{
				Preferences.SetString (FacebookLastRefresh, ((DateTime)token.LastRefresh).ToString("yyyy-MM-ddTHH:mm:sszzz"));
			}
			
			Preferences.SetString (FacebookId, token.UserId);
			Preferences.Save ();
		}
	}
	
	public AccessToken RetrieveAccessToken()
	{
		string accessToken = Preferences.GetString (FacebookToken, string.Empty);
		string expTime = Preferences.GetString (FacebookExpirationTime, string.Empty);
		string userId = Preferences.GetString (FacebookId, string.Empty);
		string lastRef = Preferences.GetString (FacebookLastRefresh, string.Empty);
		
		// Token, expiry and user id are all required; if any one is missing, nothing is restored
		// and the caller gets null.
		if (string.IsNullOrEmpty (accessToken) || string.IsNullOrEmpty (expTime) || string.IsNullOrEmpty (userId)) 
		{
			return null;
		}
		
		DateTime? lastRefresh = null;
		
		if(!string.IsNullOrEmpty(lastRef))
		{
			lastRefresh = DateTime.Parse(lastRef);
		}
		
		return new AccessToken (accessToken, userId, DateTime.Parse (expTime), perms, lastRefresh);
	}

	// ############################################################################### CONNECTION HANDLING ###############################################################################

	private void AuthCallback(ILoginResult result) 
	{
		// An error is only logged; FB.IsLoggedIn still decides the outcome.
		if (!string.IsNullOrEmpty (result.Error)) 
		{
			CyleNor.Log ("Error: " + result.Error, LogMessageType.FACEBOOK);
		}

		if (FB.IsLoggedIn) 
		{
			ConnectFacebookSuccessSignal.Dispatch ();

			AccessToken aToken = AccessToken.CurrentAccessToken;
			CyleNor.Log ("User id: " + aToken.UserId, LogMessageType.FACEBOOK);

			// Must be set before UpdateProfile below, which does nothing without a current token.
			_currentAccessToken = aToken;
			StoreAccessToken (_currentAccessToken);

			if (Connected != null) 
			{
				Connected(aToken.UserId);
			} 
			else 
			{
				CyleNor.LogWarning("No session model", LogMessageType.FACEBOOK);
			}
			
			foreach (string perm in aToken.Permissions) 
			{
				CyleNor.Log (perm, LogMessageType.FACEBOOK);
			}

			// RequestPictureUrl inside UpdateProfile reads PlatformUserId, so it is filled before
			// UpdateProfile runs.
			FacebookUserModel.PlatformUserId = AccessToken.CurrentAccessToken.UserId;
			FacebookAuthModel.AccessToken = AccessToken.CurrentAccessToken.TokenString;
			FacebookAuthModel.AppId = FB.AppId;
			FacebookAuthModel.TokenReceived = true;

			FBAllFriendCollectionsRequestSignal.Dispatch();

			UpdateProfile();

			TrackFacebookConnectionSignal.Dispatch();
			TrackFacebookUserDataSignal.Dispatch();
			FbFriendsCollectionRequestSignal.Dispatch(FriendCollectionType.Ingame);
			
		} 
		else 
		{
			// A failed login and a cancelled login both end here with the failure signal.
			CyleNor.Log ("User cancelled login", LogMessageType.FACEBOOK);

			ConnectFacebookFailureSignal.Dispatch ();
		}
	}

	private void RefreshCallback(IAccessTokenRefreshResult result) 
	{
		if (FB.IsLoggedIn) 
		{
			CyleNor.Log("Refresh access tocken", LogMessageType.FACEBOOK);
			_currentAccessToken = result.AccessToken;
		}
		else 
		{
			CyleNor.Log("Failed to refresh token re-connect!", LogMessageType.FACEBOOK);
			// If the refresh leaves no login, Connect opens the login dialog again.
			Connect();
		}
	}

	public void InitDelegate()
	{
		// Init runs only while the SDK is not yet initialized; otherwise only the app activation
		// is repeated.
		if(!FB.IsInitialized)
		{
			FB.Init(InitCallback, OnHideUnity);
		}
		else 
		{
			FB.ActivateApp();
		}
	}

	public void Connect() 
	{
		if (!FB.IsLoggedIn) 
		{
			FB.LogInWithReadPermissions(perms, AuthCallback);
		}
	}

	private void InitCallback()
	{
		if(FB.IsInitialized)
		{
			_isInitialized = true;

			FB.ActivateApp();

			CyleNor.Log("Activate App", LogMessageType.FACEBOOK);

			// A saved token alone restores no session: the refresh and Connected also need
			// FB.IsLoggedIn, and Connected then gets the saved user id.
			_currentAccessToken = RetrieveAccessToken();

			if (_currentAccessToken == null) 
			{
				CyleNor.Log("No access token", LogMessageType.FACEBOOK);
			}
			else if (FB.IsLoggedIn)
			{
				CyleNor.Log("Refresh Session", LogMessageType.FACEBOOK);
				FB.Mobile.RefreshCurrentAccessToken(RefreshCallback);

				if(Connected != null)
				{
					Connected(_currentAccessToken.UserId);
				}
			}
		}
		else 
		{
			CyleNor.Log("Failed to Initialize the Facebook SDK", LogMessageType.FACEBOOK);
		}
	}

	private void OnHideUnity(bool isGameShown)
	{
		if (!isGameShown) 
		{
			// Game time stops while the game is hidden and returns to normal speed when it is
			// shown again.
			Time.timeScale = 0;
		}
		else 
		{
			Time.timeScale = 1;
		}
	}

	public bool IsConnected()
	{
		// False until InitCallback has seen a successful init, even if the SDK already reports a
		// login.
		if(!_isInitialized)
		{
			return false;
		}
		return FB.IsLoggedIn;
	}

	public void Disconnect()
	{
		FB.LogOut ();

		if(Disconnected != null)
		{
			Disconnected();
		}
	}


	public void UpdateProfile()
	{
		// Does nothing until a login or a restore has set the current token. The new profile
		// object goes to the user model before its picture arrives.
		if (FB.IsLoggedIn && _currentAccessToken != null)
		{
			_facebookProfile = new UserInfoFacebookDataVO ();
			_facebookProfile.UserPictureFacebookDataVo = new UserPictureFacebookDataVO();
			_facebookProfile.FacebookUserId = _currentAccessToken.UserId;

			FacebookUserModel.UserInfoFacebookDataVo = _facebookProfile;

			RequestPictureUrl ();

		}
	}

	protected void RequestPictureUrl()
	{
		FacebookImageService.RequestProfileImageForId (FacebookUserModel.PlatformUserId, ProfilePhotoCallback);
	}
	
	private void ProfilePhotoCallback(string name, Texture2D texture)
	{
		Debug.Log("calling ProfilePhotoCallback " + name);
		// ProfileUpdated is raised even when no texture came back, and the picture is then left
		// unset.
		if (texture != null)
		{
			_facebookProfile.UserPictureFacebookDataVo.Texture = texture;
			CoroutineHelper.Start(SaveProfilePhoto (texture));
		}
		
		if(ProfileUpdated != null)
		{
			ProfileUpdated(_facebookProfile);
		}
	}
	
	IEnumerator SaveProfilePhoto(Texture2D texture)
	{
		// The PNG is written before the coroutine's only yield and overwrites ProfilePhoto.png in
		// persistentDataPath; any failure is logged, not thrown.
		if(texture != null) 
		{
			try
			{
				byte[] bytes = texture.EncodeToPNG();
				File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "ProfilePhoto.png"),bytes);
			}
			catch(Exception error)
			{
				CyleNor.LogError("Error saving profile photo: " + error.Message, LogMessageType.FACEBOOK);
			}
		}
		
		yield return null;
	}
}
