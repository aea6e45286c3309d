/*
 * Supplies profile textures for the player and friends, looked up by Facebook id or by name. Users
 * are resolved from FacebookUserModel: the player directly, IngameFriends for ids, and AllFriends
 * for names. Images are downloaded in a WWW coroutine and cached in _allProfileImages, so later
 * requests return the cached texture. An unknown user or a failed download gets the default
 * texture loaded in Init. For the player, the picture url is first fetched through
 * FacebookGraphApiService.GetProfileUrl, because the player's user object is built on the spot
 * from the model.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class FacebookImageService : IFacebookImageService
{
#region fb 

	[Inject]
	public IFacebookUserModel FacebookUserModel { get; set; }

	[Inject]
	public IFacebookGraphApiService FacebookGraphApiService { get; set; }

    #endregion

    #region members

    private const string DefaultProfileSpriteLoc = "Dialogs/Facebook/deco_user_pic";
	private const bool DebugMode = false;
    private Texture2D _defaultProfileTexture;

    /// <summary>
    /// Keyed by user name, not by id, so two users with the same name share one cached texture.
    /// </summary>
    private readonly Dictionary<string, Texture2D> _allProfileImages = new Dictionary<string, Texture2D>();

    #endregion

    #region constructor

    [PostConstruct]
	public void Init()
	{
		log("Loading up Default user sprite from: " + DefaultProfileSpriteLoc);

        // Runs after injection; the default texture is what every not-found and failed-download
        // path returns.
        _defaultProfileTexture = Resources.Load<Texture2D>(DefaultProfileSpriteLoc);
	}
    #endregion

    #region Private Methods

    /// <summary>
    /// Gets the user from contained lists
    /// </summary>
    /// <returns>The user for facebook identifier.</returns>
    /// <param name="facebookId">Facebook Id.</param>
    private FacebookUser GetUserForFacebookId(string facebookId)
    {
		log("Getting facebook user with id: " + facebookId);
       
        // A match on the player's own id returns a newly built object on each call, filled from
        // the model's id and names.
        if (FacebookUserModel.PlatformUserId == facebookId)
        {
			log("Looking for player's FacebookUser object. Returning temp object.");
            return new FacebookUser(FacebookUserModel.PlatformUserId, FacebookUserModel.PlatformPlayerFirstName, FacebookUserModel.PlatformPlayerLastName);
        }

        // Only IngameFriends is searched by id, and the first match wins.
        if (FacebookUserModel.IngameFriends != null)
        {
            foreach (var user in FacebookUserModel.IngameFriends.Users)
            {
                if (user.Id == facebookId)
                {
                    return user;
                }
            }
        }

		return null;
	}


	/// <summary>
	/// Gets the user from contained lists
	/// </summary>
	/// <returns>The user.</returns>
	/// <param name="name">Facebook Name.</param>
	private FacebookUser GetUserForName(string name)
    {
		log("Getting facebook user with name: " + name);

        if (FacebookUserModel.AllFriends != null)
        {
            // Only AllFriends is searched by name, and the first match wins.
            foreach (var user in FacebookUserModel.AllFriends.Users)
            {
                if (user.Name == name)
				{
					return user;
				}
			}
		}
        return null;
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Requests the profile image.
    /// </summary>
    /// <returns>The profile image.</returns>
    /// <param name="facebookId">Facebook identifier.</param>
    public void RequestProfileImageForId(string facebookId, UnityEngine.Events.UnityAction<string, Texture2D> callback)
    {
		log("Requesting facebook profile image with id: " + facebookId);

        FacebookUser user = GetUserForFacebookId(facebookId);
        // An empty name also counts as not found, because the cache is keyed by name; the callback
        // then gets String.Empty as its first argument.
        if (user == null || String.IsNullOrEmpty(user.Name))
        {
			log("Unable to find user. Returning default.");

            callback(String.Empty, _defaultProfileTexture);
            return;
        }
        
        if (_allProfileImages.ContainsKey(user.Name))
        {
			log("Found User's profile in memory. Returning that.");
            callback(facebookId, _allProfileImages[user.Name]);
            return;
        }

		//check if player is calling request immediatelly after login process and if fb data is ready to use
		if(user.Id == FacebookUserModel.PlatformUserId)
		{
			log("Retrieving the player's facebook profile image");
			FacebookGraphApiService.GetProfileUrl(FacebookUserModel.PlatformUserId, url => 
	       	{
				CoroutineHelper.Start(LoadProfileImage(url, user.Name, callback, facebookId));
			});
		}else{						
        	// Passing facebookId as nameOverride makes the callback receive the id, while the
        	// texture is still cached under the user's name.
        	CoroutineHelper.Start(LoadProfileImage(user.Profile.Url, user.Name, callback, facebookId));
		}
    }


	/// <summary>
	/// Requests the profile image.
	/// </summary>
	/// <returns>The profile image.</returns>
	/// <param name="name">Facebook name.</param>
	public void RequestProfileImageForName(string name, UnityEngine.Events.UnityAction<string, Texture2D> callback)
    {
		log("Requesting facebook profile image with name: " + name);
        
        FacebookUser user = GetUserForName(name);
       	if (user == null)
        {
			log("Unable to find user. Returning default.");

            callback(name, _defaultProfileTexture);
            return;
        }

        if (_allProfileImages.ContainsKey(user.Name))
        {
			log("Found User's profile in memory. Returning that.");
            callback(name, _allProfileImages[user.Name]);
            return;
        }

        // No override here, so the callback receives the name.
        CoroutineHelper.Start(LoadProfileImage(user.Profile.Url, user.Name, callback));
    }

    /// <summary>
    /// Loads the profile image from a WWW request
    /// </summary>
    /// <returns>The profile image.</returns>
    /// <param name="url">URL.</param>
    /// <param name="name">Name.</param>
    /// <param name="callback">Callback.</param>
    private IEnumerator LoadProfileImage(string url, string name, UnityEngine.Events.UnityAction<string, Texture2D> callback, string nameOverride = null)
    {
		log("Retrieving facebook profile from: " + url);

        WWW www = new WWW(url);
        // The coroutine resumes only once the download has finished or failed.
        yield return www;

		// The first callback argument is the override when given, else the name, e.g.
		// RequestProfileImageForId("123") for a user named "Ann" caches under "Ann" but reports
		// "123".
		string userName = nameOverride ?? name;
		
		// A failed download is not cached, so the next request for that user tries again.
		if(!string.IsNullOrEmpty(www.error)){
			log("Retrieving facebook profile failed. Returning default. Error Message: " + www.error);
			callback( userName, _defaultProfileTexture ); 
		}else{
	        // The texture is cached before the callback, so any request after this point hits the
	        // cache.
	        _allProfileImages[name] = www.texture;
			if( callback != null ){
				log("Retrieved facebook profile. Returning that.");
	            callback( userName, _allProfileImages[name] );
	        }
		}
	}

	private void log(string message)
	{
	}
	#endregion
}
