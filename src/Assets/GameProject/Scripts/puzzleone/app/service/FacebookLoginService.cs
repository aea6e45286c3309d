/*
 * Wraps the Facebook Unity SDK for the game: initialization, login with publish permissions,
 * permission checks, access-token refresh and storing the logged-in user's credentials in injected
 * models. InitializeFb comes first, since the SDK needs FB.Init before other calls; its callbacks
 * activate the app and pause or resume the game clock while Facebook's UI covers the game. Login
 * results go out through GetPublishPermissionSignal. SaveCredentials copies the current token into
 * the user and auth models and requests friend collections, and GetUserData fetches profile
 * details and dispatches tracking signals. Permission and refresh outcomes are kept in two flags
 * that callers read through properties.
 */
#define LOGGER_CONSOLE

using Facebook.Unity;
using System;
using System.Linq;
using com.elroria.ggLog;
using com.elroria.puzzlerone.common.preferences;
using UnityEngine;

public class FacebookLoginService : IFacebookLoginService
{
    private const bool DebugLog = true;

    /// <summary>
    /// Set by CheckReadPermissions and read through PermissionsSuccess; true only when the current
    /// token holds both public_profile and user_friends.
    /// </summary>
    private bool _permissionsSuccess;
    /// <summary>
    /// Set true when a refresh starts, then lowered by RefreshTokenCallback when read or publish
    /// permissions are missing.
    /// </summary>
    private bool _tokenRefreshSuccess;

    public FacebookLoginService()
    {
    }

    [Inject] public IFacebookUserModel FacebookUserModel { get; set; }
    [Inject] public IFacebookAuthModel FacebookAuthModel { get; set; }
    [Inject] public IFacebookGraphApiService FacebookGraphApiService { get; set; }
    [Inject] public IPlayerDataModel PlayerDataModel { get; set; }

    [Inject] public FBAllFriendCollectionsRequestSignal FBAllFriendCollectionsRequestSignal { get; set; }
    [Inject] public TrackFacebookConnectionSignal TrackFacebookConnectionSignal { get; set; }
    [Inject] public TrackOpenGraphStorySignal TrackOpenGraphStorySignal { get; set; }
    [Inject] public TrackFacebookUserDataSignal TrackFacebookUserDataSignal { get; set; }
    [Inject] public LoadLocalGameStateSignal LoadLocalGameStateSignal { get; set; }
    [Inject] public TrackingSharedDataModel TrackingSharedDataModel { get; set; }
    [Inject] public TrackingGameDataModel TrackingGameDataModel { get; set; }
    [Inject] public GetPublishPermissionSignal GetPublishPermissionSignal { get; set; }

    /// <summary>
    /// Cleared when a publish-permission login completes on the success branch.
    /// </summary>
    public bool ForceAccessTokenRefresh { get; set; }
    public bool PermissionsSuccess
    {
        get
        {
            return _permissionsSuccess;
        }
        set
        {
            _permissionsSuccess = value;
        }
    }
    public bool RefreshTokenSuccess
    {
        get
        {
            return _tokenRefreshSuccess;
        }
        set
        {
            _tokenRefreshSuccess = value;
        }
    }
    public bool ManualConnection { get; set; }

    public void InitializeFb()
    {
        // OnHideUnity is the hide callback, so the game clock stops while Facebook's UI is in
        // front.
        FB.Init(OnInitComplete, OnHideUnity);
    }

    private void OnInitComplete()
    {
        Log("Facebook init complete!");
        // Runs only from the init callback, so ActivateApp never precedes a finished FB.Init.
        FB.ActivateApp();
    }

    public void LoginWithPublishPermissions()
    {
        GGLog.Log("FacebookLoginService: LoginWithPublishPermissions", LogMessageType.FACEBOOK);
        // The permission list comes from the graph API service; the outcome arrives in
        // OnLoginWithPublishPermissionsComplete.
        FB.LogInWithPublishPermissions(FacebookGraphApiService.RequiredPublishPermissions, OnLoginWithPublishPermissionsComplete);
    }

    private void FbAutoMockLogin()
    {
        Log("Performing Mock Login.");
    }

    private void OnLoginWithPublishPermissionsComplete(ILoginResult result)
    {
        GGLog.Log("FacebookLoginService: OnLoginWithPublishPermissionsComplete", LogMessageType.FACEBOOK);
        // CheckLoginErrors logs the result and returns false both for a null result and for any
        // other result, so the else branch below is the one taken.
        var loginError = CheckLoginErrors(result);    
    
        if (loginError)
        {
            // Listeners receive false when a login error is reported and true on success.
            GetPublishPermissionSignal.Dispatch(false);
        }
        else
        {
            ForceAccessTokenRefresh = false;
			GetPublishPermissionSignal.Dispatch(true);
            Log("FB.AccessTokenExpiresAt: " + AccessToken.CurrentAccessToken.ExpirationTime);
            Log("FB.IsLoggedIn: " + FB.IsLoggedIn);
            // Logs only whether the token string is present, never the token itself.
            Log("FB.AccessToken: " + (string.IsNullOrEmpty(AccessToken.CurrentAccessToken.TokenString) ? "missing" : "present"));
            Log("FB.AppId: " + FB.AppId);
        }
    }

    public void CheckReadPermissions()
    {
        // A missing token counts the same as missing permissions; both public_profile and
        // user_friends must be granted.
        if (AccessToken.CurrentAccessToken != null
            && AccessToken.CurrentAccessToken.Permissions.Contains("public_profile")
            && AccessToken.CurrentAccessToken.Permissions.Contains("user_friends"))
        {
            Log("have read permissions");
            _permissionsSuccess = true;
        }
        else
        {
            Log("no read permissions");
            _permissionsSuccess = false;
        }
    }

    public void LoginWithReadPermissions()
    {
    }

    private void PermissionsRetrievedHandler(ILoginResult result)
    {
        Log("Read Permissions retrieved");
    }

    private bool CheckLoginErrors(ILoginResult result)
    {
        var loginError = false;

        if (result == null)
        {
            return false;
        }

        if (result != null)
        {
            Log("OnFBLogin:: result = " + result);
        }

        return loginError;
    }

    public void SaveCredentials()
    {
        Log("Login Success!");
        // Reads AccessToken.CurrentAccessToken directly, so a current token must exist before this
        // is called.
        FacebookUserModel.PlatformUserId = AccessToken.CurrentAccessToken.UserId;
        FacebookUserModel.PlatformPlayerName = "JohnDoe";
        FacebookAuthModel.AccessToken = AccessToken.CurrentAccessToken.TokenString;
        FacebookAuthModel.AppId = FB.AppId;
        // TokenReceived is raised only after the token and app id are stored, and the friend
        // collections request is dispatched last.
        FacebookAuthModel.TokenReceived = true;
        FBAllFriendCollectionsRequestSignal.Dispatch();
    }

    public void GetUserData()
    {
        // The lambda is the completion callback of GetUserInformation and reads PlatformUserId
        // from FacebookUserModel at that time.
        FacebookGraphApiService.GetUserInformation(() =>
        {
            Log("Facebook details retrieved.");

            if (FacebookUserModel.PlatformUserId != null)
            {
                // fbRegisteredUser keeps the last Facebook id seen on this device; an empty string
                // means none.
                string registeredFbUser = Preferences.GetString("fbRegisteredUser", string.Empty);
                TrackOpenGraphStoryVO vo = new TrackOpenGraphStoryVO();

                //if FB-ID is not saved or a different FB-user has logged in
                if (string.IsNullOrEmpty(registeredFbUser) || registeredFbUser != FacebookUserModel.PlatformUserId)
                {
                    // A first or changed Facebook user sends connection and user-data tracking
                    // with StateId 3, then stores the id, so the next login with that same id
                    // takes the StateId 2 branch.
                    TrackFacebookConnectionSignal.Dispatch();
                    TrackFacebookUserDataSignal.Dispatch();
                    vo.StateId = 3;

                    //save FB-ID
                    Preferences.SetString("fbRegisteredUser", FacebookUserModel.PlatformUserId);
                    Preferences.Save();
                }
                else
                {
                    vo.StateId = 2;
                }

                vo.FacebookId = TrackingSharedDataModel.UserExternalUserId;
                vo.GameLevel = TrackingGameDataModel.PlayerLevel;
                TrackOpenGraphStorySignal.Dispatch(vo);
            }
            else
            {
                // Without a user id the stored id is cleared, so the next user with an id counts
                // as new.
                Preferences.SetString("fbRegisteredUser", string.Empty);
                Preferences.Save();
            }
        });
    }

    private void Log(string message)
    {
        Debug.Log("FBLogin: " + message);
    }

    private void OnHideUnity(bool isGameShown)
    {
        // isGameShown false means Facebook UI is in front; timeScale 0 freezes scaled time until
        // it is set back to 1.
        if (!isGameShown)
        {
            Log("Pausing Unity...");
            Time.timeScale = 0;
        }
        else
        {
            Log("Resuming Unity...");
            Time.timeScale = 1;
        }
    }

    public void RefreshCurrentAccessToken()
    {
        // The flag starts true; if the callback returns early on a null result, a null token or no
        // login, it keeps that value.
        _tokenRefreshSuccess = true;
        FB.Mobile.RefreshCurrentAccessToken(RefreshTokenCallback);
    }

    private void RefreshTokenCallback(IAccessTokenRefreshResult result)
    {
        if (result == null || result.AccessToken == null || !FB.IsLoggedIn) return;
        // Read permissions set the flag first and the publish check below can only lower it, so
        // true needs public_profile, user_friends and publish_actions; a token with both read
        // permissions but no publish_actions ends false.
        if (result.AccessToken.Permissions.Contains("public_profile") && (result.AccessToken.Permissions.Contains("user_friends")))
        {
            Log("ReadPermissions");
            _tokenRefreshSuccess = true;
        }
        else
        {
            Log("No ReadPermissions");
            _tokenRefreshSuccess = false;
        }

        if (!result.AccessToken.Permissions.Contains("publish_actions"))
        {
            Log("No Publish Permissions");
            _tokenRefreshSuccess = false;
        }
    }
}
