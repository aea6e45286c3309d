/*
 * Wraps the Facebook Unity SDK for the game: it reads the player's profile and friend lists
 * through Graph API GET calls, sends app requests (asking for or sending lives, asking for gate
 * help, inviting friends) and posts stories. Most public methods first check IsFacebookReady and
 * report failure through their callback as null, false or UnhandledError. SendLife instead checks
 * the network and login and opens a dialog. Every Graph call goes through FBAPI, and a null
 * response is treated as a timeout. Friend lists arrive in pages of 50: GetMoreFriends follows the
 * paging cursor recursively, and GetAllFriends runs the app-friend and invitable-friend fetches
 * one after the other and merges them.
 */
using Com.ElroRia.CasualUI;

using Facebook.Unity;
using com.elroria.ggLog;

using System.Collections.Generic;
using System;
using System.Linq;

public class FacebookGraphApiService : IFacebookGraphApiService
{
	/// <summary>
	/// Object id sent with both the ASKFOR request in AskForLife and the SEND request in SendLife,
	/// so both refer to the same object.
	/// </summary>
	private const string FacebookLifeObjectId = "1018691838220939";
	/// <summary>
	/// Object id sent only by the ASKFOR request in AskForFriendGate.
	/// </summary>
	private const string FacebookGateObjectId = "801852016578718";

	/// <summary>
	/// Exposed through RequiredReadPermissions; nothing in this class checks these against the
	/// token.
	/// </summary>
	private readonly List<string> REQUIRED_READ_PERMISSIONS = new List<string>
	{
		"public_profile",
		"email",
		"user_friends",
	};
	
	/// <summary>
	/// Every entry must appear in the current token's Permissions for HasPublishPermissions to
	/// return true, and ShareStory refuses to post otherwise.
	/// </summary>
	private readonly List<string> REQUIRED_PUBLISH_PERMISSIONS = new List<string>
	{
		"publish_actions",
	};
	
	/// <summary>
	/// Receives the parsed profile dictionary from GetUserInformation.
	/// </summary>
	[Inject]
	public IFacebookUserModel FacebookUserModel { get; set; }

	[Inject]
	public IGameModeModel GameModeModel { get; set; }

	[Inject]
	public OpenDialogSignal OpenDialogSignal { get; set; }

	[Inject]
	public INetworkHandler NetworkHandler { get; set; }

	/// <summary>
	/// Both properties return the field itself, not a copy, so a caller that edits
	/// RequiredPublishPermissions changes what HasPublishPermissions demands.
	/// </summary>
	public List<string> RequiredReadPermissions { get { return REQUIRED_READ_PERMISSIONS; } }
	public List<string> RequiredPublishPermissions { get { return REQUIRED_PUBLISH_PERMISSIONS; } }

	/// <summary>
	/// checks if we have valid needed permissions to share story
	/// </summary>
	/// <returns><c>true</c> if has publish permissions; otherwise, <c>false</c>.</returns>
	public bool HasPublishPermissions()
	{
		GGLog.Log("FacebookGraphApiService: HasPublishPermissions", LogMessageType.FACEBOOK);

		// Without a current token there are no granted permissions to inspect.
		if (AccessToken.CurrentAccessToken == null)
		{
			return false;
		}

		// Returns false at the first required permission the token lacks; all must be present.
		foreach(var permission in REQUIRED_PUBLISH_PERMISSIONS)
		{
			if (!AccessToken.CurrentAccessToken.Permissions.Contains(permission))
			{
				return false;
			}
		}

		return true;
	}

	public void AskForLife(string[] id, Action<FBAppRequestResultVO> callback)
	{
		GGLog.Log("Performing AskForLife request", LogMessageType.FACEBOOK);

		if (IsFacebookReady() == false)
		{
			GGLog.Log("Unable to AskForLife. Facebook SDK is not ready.", LogMessageType.FACEBOOK );
			OpenReconnectionDialog();
			return;
		}
				
		string message = Localize.Text("ask_for_life_message");
		string title = Localize.Text("ask_for_life_title");

		// Overload arguments in order: message, action type, object id, recipient ids, an empty
		// data payload, and the dialog title.
		FB.AppRequest(message, 
					  OGActionType.ASKFOR, 
					  FacebookLifeObjectId, 
					  id, 
					  string.Empty, 
					  title, 
					  result => {
							// A result with no To list is handled like an error, and the caller
							// gets null instead of a result object.
							if (!String.IsNullOrEmpty(result.Error) || result.To == null)
							{
								GGLog.LogWarning("Error getting ask for life response: " + result.Error, LogMessageType.FACEBOOK);
								if (callback != null)
								{
									callback(null);
								}
								return;
							}
							
							GGLog.Log("ask for life result is ok", LogMessageType.FACEBOOK);
							// Copies the recipient ids into a new list that travels with the
							// request id in the result object.
							List<string> toIds = new List<string>(result.To);
							FBAppRequestResultVO fbResult = new FBAppRequestResultVO(result.RequestID, toIds);
							
							if (callback != null)
							{
								callback(fbResult);
							}
					});
	}

	public void GetUserInformation(Action callback)
	{
		GGLog.Log("Performing GetUserInformation request", LogMessageType.FACEBOOK);

		if (IsFacebookReady() == false)
		{
			GGLog.LogWarning("Unable to get user information. Facebook SDK is not ready.", LogMessageType.FACEBOOK );
			if(callback != null){
				callback();
			}
			return;
		}

		//add information that you want to get with facebook here
		List<string> infoRequestList = new List<string>{
			"id",
			"name",
			"age_range",
			"email",
			"birthday",
			"gender",
			"first_name",
			"last_name",
			"link",
			"locale",
			"timezone",
			"token_for_business",
			"verified"
		};

		// Builds the field list by appending each name plus a comma, then the Substring drops the
		// final comma, e.g. "/me?fields=id,name,...,verified," becomes
		// "/me?fields=id,name,...,verified".
		String query = "/me?fields=";
		foreach (string fieldName in infoRequestList)
		{
			query += fieldName + ",";
		}
		//remove last comma
		query = query.Substring(0, query.Length-1);

		// The callback runs on every path (timeout, empty result, success), so a caller waiting on
		// it always continues.
		FBAPI(query, HttpMethod.GET,FacebookRequestType.UserInformation, delegate(IGraphResult response)
		{
			if(response == null)
			{
				GGLog.LogWarning("Time out for user information request.", LogMessageType.FACEBOOK );
				if(callback != null)
				{
					callback();
				}
				return;
			}
			
			var result = response.ResultDictionary as Dictionary<string, object>;
			// Only a non-empty dictionary is written to the model; an empty or missing result
			// leaves the previously stored information as it was.
			if(result != null && result.Count > 0)
			{
				FacebookUserModel.SetUserInformation(result);
			}
			else
			{
				GGLog.LogWarning("Result for user information request null or incomplete.", LogMessageType.FACEBOOK );
			}

			if(callback != null)
			{
				callback();
			}
		});
	}

	public void GetProfileUrl(String id, Action<String> callback)
	{
		GGLog.Log("Performing GetProfileUrl request", LogMessageType.FACEBOOK);
		// A null id is rejected here together with the not-ready case, and the caller receives
		// null.
		if (IsFacebookReady() == false || id == null)
		{
			GGLog.LogWarning("Unable to check user profile url. Facebook SDK is not ready.", LogMessageType.FACEBOOK );
			if (callback != null)
			{
				callback(null);
			}
			return;
		}
		
		// Asks only for the picture field of the given id, at the small size.
		string query = id + "/?fields=picture&type=small";
		FBAPI(query, HttpMethod.GET, FacebookRequestType.UserProfileUrl, delegate(IGraphResult result)
          	{
				if (result == null)
				{
					GGLog.LogWarning("Time out on the GetProfileUrl request.", LogMessageType.FACEBOOK );
					if (callback != null)
					{
						callback(null);
					}
					return;
				}

				if (!String.IsNullOrEmpty(result.Error))
				{
					GGLog.LogWarning("Error getting user profile picture url: " + result.Error, LogMessageType.FACEBOOK );
					if(callback != null)
					{
						callback(null);
					}
					return;
				}
			
				// The url sits two levels deep in the response: picture, then data, then url.
				var picture = result.ResultDictionary["picture"] as IDictionary<string, object>;
				var pictureData = picture["data"] as IDictionary<string, object>;
				var pictureUrl = pictureData["url"] as string;
				if(callback != null)
				{
					callback(pictureUrl);
				}
			});
			
	}


	public void GetInvitableFriends(Action<FacebookUserCollection> callback)
	{
		GGLog.Log("Performing GetInvitableFriends request", LogMessageType.FACEBOOK);
		
		if (IsFacebookReady() == false)
		{
			GGLog.LogWarning("Unable to retrieve invitable friends. Facebook SDK is not ready.", LogMessageType.FACEBOOK );
			if (callback != null)
			{
				callback(null);
			}
			return;
		}

		// Limits the first page to 50 entries; later pages are fetched by GetMoreFriends.
		String query = "me/invitable_friends?fields=first_name,last_name,id,picture&limit=50";

		FBAPI(query, HttpMethod.GET,FacebookRequestType.InvitableFriends, 
		      delegate(IGraphResult response)
		      	{
					if (response == null)
					{
						if (callback != null)
						{
							callback(null);
						}
						return;
					}
					
					// Builds a collection from this first page; if it reports itself incomplete,
					// GetMoreFriends follows the cursor and hands back either the merged pages or
					// null.
					var friendList = new FacebookUserCollection(response.ResultDictionary);

					if (friendList.IsCollectionComplete())
					{
						if (callback != null)
						{
							callback(friendList);
						}
					}
					else
					{
						GetMoreFriends(friendList, collection =>
						{
							if (callback != null)
							{
								callback(collection);
							}
						});
					}
				});
	}

	public void GetAppFriends(Action<FacebookUserCollection> callback)
	{
		GGLog.Log("Performing GetAppFriends request", LogMessageType.FACEBOOK );

		if (IsFacebookReady() == false)
		{
			GGLog.LogWarning("Unable to retrieve app friends. Facebook SDK is not ready.", LogMessageType.FACEBOOK);
			if (callback != null)
			{
				callback(null);
			}
			return;
		}

		string query = "/me/friends?fields=id,first_name,last_name,picture&limit=50";

		// Same shape as GetInvitableFriends, but here a response carrying an error string also
		// ends with null.
		FBAPI(query, HttpMethod.GET, FacebookRequestType.AppUsers, 
		      delegate(IGraphResult response)
		      	{
					if (response == null)
					{
						GGLog.LogWarning("Timed out for the app friends request.", LogMessageType.FACEBOOK);
						if( callback != null )
						{
							callback(null);
						}
						return;
					}

					if(!String.IsNullOrEmpty(response.Error))
					{
						GGLog.LogWarning("Error occurred when getting more friends: " + response.Error, LogMessageType.FACEBOOK );
						if(callback != null)
						{
							callback(null);
						}
						return;
					}
					
					var friendList = new FacebookUserCollection(response.ResultDictionary);

					if (friendList.IsCollectionComplete())
					{
						if (callback != null)
						{
							callback(friendList);
						}
					}
					else
					{
						GetMoreFriends(friendList, collection =>
						{
							if (callback != null)
							{
								callback(collection);
							}
						});
					}
				});
	}


	public void GetAllFriends(Action<FacebookUserCollection, FacebookUserCollection, FacebookUserCollection> callback)
	{
		GGLog.Log("Performing GetAllFriends request", LogMessageType.FACEBOOK );

		if (IsFacebookReady() == false)
		{
			GGLog.LogWarning("Unable to retrieve all friends. Facebook SDK is not ready.", LogMessageType.FACEBOOK);
			if(callback != null)
			{
				callback(null,null,null);
			}
			return;
		}

		// The requests are sequential: invitable friends are fetched only after the app-friend
		// callback has run, even when that returned null.
		GetAppFriends(appFriends =>
		{
			GetInvitableFriends(invitableFriends =>
			{
				// The merged list is built only when both lists arrived; otherwise the caller gets
				// whatever lists did arrive, with null in place of the merged list.
				if (callback != null && appFriends != null && invitableFriends != null)
				{	
					// Merged order is app friends first, then invitable friends, each added
					// through AddFacebookUser.
					var allFriends = new FacebookUserCollection();
					foreach (var item in appFriends.Users)
					{
						allFriends.AddFacebookUser(item);
					}
					foreach (var item in invitableFriends.Users)
					{
						allFriends.AddFacebookUser(item);
					}
					callback(appFriends, invitableFriends, allFriends);
				}
				else if (callback != null)
				{
					callback(appFriends, invitableFriends, null);
				}
			});
		}
		);
	}

	/// <summary>
	/// Each call fetches one page, folds the earlier pages into it with AddOldCollection and
	/// recurses with the result until the collection reports itself complete. Any timeout or error
	/// ends the chain with null, and the pages gathered so far are not returned.
	/// </summary>
	private void GetMoreFriends(FacebookUserCollection collection, Action<FacebookUserCollection> callback)
	{
		GGLog.Log("Performing GetMoreFriends request", LogMessageType.FACEBOOK );

		if (collection.IsCollectionComplete())
		{
			callback(collection);
			return;
		}

		if (IsFacebookReady() == false)
		{
			GGLog.LogWarning("Unable to retrieve more friends. Facebook SDK is not ready.", LogMessageType.FACEBOOK);
			if (callback != null)
			{
				callback(null);
			}
			return;
		}

		// The cursor's next link is a full request path; everything before the edge name is cut
		// off and "/me/" is put in front, e.g. a link ending "friends?limit=50&after=X" becomes
		// "/me/friends?limit=50&after=X".
		string next = collection.Cursor.Next;
			
		//strip out unnecessary string for the friend request
		int index = next.IndexOf("invitable_friends");
		// "invitable_friends" is tried first because searching for "friends" would match inside it
		// and leave "invitable_" out of the rebuilt query.
		if(index == -1)
		{
			index = next.IndexOf("friends");
		}
			
		string query = "/me/" + next.Substring(index);

		FBAPI(query, HttpMethod.GET, FacebookRequestType.MoreFriends,
			  delegate(IGraphResult result)
		     	{
					if (result == null)
					{
						GGLog.LogWarning("Time out for the more friends request.", LogMessageType.FACEBOOK );
						if(callback != null)
						{
							callback(null);
						}
						return;
					}

					if(!String.IsNullOrEmpty(result.Error))
					{
						GGLog.LogWarning("Error occurred when getting more friends: " + result.Error, LogMessageType.FACEBOOK );
						if(callback != null)
						{
							callback(null);
						}
						return;
					}

					var friendList = new FacebookUserCollection(result.ResultDictionary);
					friendList.AddOldCollection(collection);
					GetMoreFriends(friendList, callback);
				});
	}

	/// <summary>
	/// Make a dialog to send lifes to friends.
	/// </summary>
	/// <param name="id">array of friends</param>
	public void SendLife(string[] id, Action<FBAppRequestResultVO> callback)
	{
		GGLog.Log("Performing SendLife request", LogMessageType.FACEBOOK);

      	// SendLife does not call back on these two failures; it opens the connection-lost dialog
      	// or the Facebook connection dialog instead.
      	if (!NetworkHandler.IsConnected)
	    {
			CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("ConnectionLostDialog", new GenericUIPropertiesVO(), true), true);
			return;
		}

      	if (FB.IsLoggedIn == false)
		{
			CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("FacebookConnectionDialog", new GenericUIPropertiesVO(), true), true);
			return;
		}
		
		GGLog.Log("Performing SendLife request with appId " + FB.AppId, LogMessageType.FACEBOOK);
		GGLog.Log("Performing SendLife request with life id " + FacebookLifeObjectId, LogMessageType.FACEBOOK);

		string message = Localize.Text("send_life_message");
		string title = Localize.Text("send_life_title");

		// Uses the SEND action with the same object id that AskForLife requests.
		FB.AppRequest(message, 
						OGActionType.SEND, 
						FacebookLifeObjectId, 
						id, 
						string.Empty, 
						title, 
						result => {
							if (!String.IsNullOrEmpty(result.Error) || result.To == null)
							{
								GGLog.LogWarning("Error send life response: " + result.Error, LogMessageType.FACEBOOK);
								if (callback != null)
								{
									callback(null);
								}
								return;
							}

							List<string> toIds = new List<string>(result.To);
							FBAppRequestResultVO fbResult = new FBAppRequestResultVO(result.RequestID, toIds);

							if (callback != null)
							{
								callback(fbResult);
							}
						});
	}
	
	public void InviteFriends(string[] id, Action<FBAppRequestResultVO> callback)
	{
		GGLog.Log("Performing InviteFriends request", LogMessageType.FACEBOOK);

		if (IsFacebookReady() == false)
		{
			GGLog.LogWarning("Unable to invite facebook friends. Facebook SDK is not ready.", LogMessageType.FACEBOOK );
			if (callback != null)
			{
				callback(null);
			}
			return;
		}

		string message = Localize.Text("invite_message");
		string title = Localize.Text("invite_title");

		string actionTitle = title;

		// Shares the same result handling as the other app requests: an error or a missing To list
		// yields null.
		FacebookDelegate<IAppRequestResult> cb = delegate(IAppRequestResult result) {
			                                       	if (!String.IsNullOrEmpty(result.Error) || result.To == null)
	                                            	{
														GGLog.Log("Error invite friend response: " + result.Error, LogMessageType.FACEBOOK );
														if (callback != null)
														{
															callback(null);
														}
														return;
													}
													
													List<string> toIds = new List<string>(result.To);
													FBAppRequestResultVO fbResult = new FBAppRequestResultVO(result.RequestID, toIds);
													
													if (callback != null)
													{
														callback(fbResult);
													}
												};

		// This overload sets no action type or object id, only the message, recipients, title and
		// callback.
		FB.AppRequest(message: message, to: id, callback: cb, title: actionTitle);
	}
	
	public void ShareStory(string path, 
                           string graphObjectName, OpenGraphObjectVO openGraphObjectVo, 
                           bool explicitSharing, Dictionary<string, object> parameters, 
                           Action<FacebookShareStoryResultEnum> callback)
	{
		GGLog.Log("Performing ShareStory request", LogMessageType.FACEBOOK);
		
		if (IsFacebookReady() == false)
		{
			GGLog.LogWarning("Unable to share facebook story. Facebook SDK is not ready.", LogMessageType.FACEBOOK );
			if (callback != null)
			{
				callback(FacebookShareStoryResultEnum.UnhandledError);
			}
			return;
		}

		// Posting requires every permission in REQUIRED_PUBLISH_PERMISSIONS.
		if (HasPublishPermissions() == false)
		{
			GGLog.LogWarning("FacebookGraphApiService: User hasn't given required publish permission to share story", LogMessageType.FACEBOOK);
			if (callback != null)
			{
				callback(FacebookShareStoryResultEnum.UnhandledError);
			}
			return;
		}

		var form = new Dictionary<string, string>();

		// Graph form values are strings, so the flag is sent as "True" or "False" through
		// bool.ToString.
		form["fb:explicitly_shared"] = explicitSharing.ToString();

		// The graph object is added as a field named graphObjectName with its Facebook id, only
		// when both are supplied.
		if (!String.IsNullOrEmpty(graphObjectName) && openGraphObjectVo != null)
		{
			form[graphObjectName] = openGraphObjectVo.FacebookId;
		}

		if (parameters != null)
		{
			// Only string and int values are copied, e.g. 42 becomes "42"; values of any other
			// type are left out of the form.
			foreach (var key in parameters.Keys)
			{
				if(parameters[key] is string)
				{
					form[key] = parameters[key] as string;
				}
				else if(parameters[key] is int)
				{
					int temp = (int)parameters[key];
					form[key] = temp.ToString();
				}
			}
		}
				
		// The form is posted to the given path.
		FBAPI(path, HttpMethod.POST, FacebookRequestType.ShareStory,
			delegate(IGraphResult response)
				{
					if(response == null)
					{
						GGLog.LogWarning("Time out on Share Story request.", LogMessageType.FACEBOOK );
						if(callback != null)
						{
							callback(FacebookShareStoryResultEnum.UnhandledError);
						}
						return;
					}

					GGLog.Log("Share Story Result: " + response.RawResult, LogMessageType.FACEBOOK );

					// Success is reported only when the result dictionary exists and has no
					// "error" key; a missing dictionary or an error both end in UnhandledError.
					var result = response.ResultDictionary as Dictionary<string, object>;
					if(result != null)
					{
						if(result.ContainsKey("error"))
						{
							GGLog.LogWarning("There is error with the permission: " + 3, LogMessageType.FACEBOOK);
						}else{
							if(callback != null)
							{
								callback(FacebookShareStoryResultEnum.Success);
							}
							return;
						}
					}

					GGLog.LogWarning("FacebookGraphApiService: Share Story Error Code: " + 3, LogMessageType.FACEBOOK);
					if(callback != null)
					{
						callback(FacebookShareStoryResultEnum.UnhandledError);
					}
				
				},form);
	}

	public void AskForFriendGate(String[] id, Action<FBAppRequestResultVO> callback)
	{
		GGLog.Log("Performing AskForFriendGate request", LogMessageType.FACEBOOK);

		if (IsFacebookReady() == false)
		{
			GGLog.LogWarning("Unable to ask friends for help with friend gate. Facebook SDK is not ready.", LogMessageType.FACEBOOK );
			if (callback != null)
			{
				callback(null);
			}
			return;
		}
				
		string message = Localize.Text("ask_for_gate_token_message");
		string title = Localize.Text("ask_for_gate_token_title");
		
		FB.AppRequest(message, 
					  OGActionType.ASKFOR, 
					  FacebookGateObjectId, 
					  id, 
					  string.Empty, 
					  title, 
					  result => 
					  	{
							if (!String.IsNullOrEmpty(result.Error) || result.To == null)
							{
								GGLog.Log("Error getting ask for gate response: + "+ result.Error, LogMessageType.FACEBOOK);
								if (callback != null)
								{
									callback(null);
								}
								return;
							}
						
							List<string> toIds = new List<string>(result.To);
							FBAppRequestResultVO fbResult = new FBAppRequestResultVO(result.RequestID, toIds);
						
							if (callback != null)
							{
								callback(fbResult);
							}
						});
	}
	#region helpers
	
	private void OpenReconnectionDialog()
	{
	}
	
	/// <summary>
	/// Single entry point for Graph calls: it logs each response and forwards it, passing a form
	/// only for ShareStory's POST.
	/// </summary>
	private void FBAPI(string query, HttpMethod method, FacebookRequestType requestType, FacebookDelegate<IGraphResult> callback = null, Dictionary<string, string> form = null)
	{		
		FB.API(query, method, result => 
		{
			GGLog.Log("API RESPONSE: " + result, LogMessageType.FACEBOOK );
			if(callback != null)
			{
				callback(result);
			}
		}, form);
	}

	public void IsAccessTokenValid(Action<bool> callback)
	{
		if (IsFacebookReady() == false)
		{
			GGLog.LogWarning("Unable to validate Access Token. Facebook SDK is not ready.", LogMessageType.FACEBOOK );
			if (callback != null)
			{
				callback(false);
			}
			return;
		}

		// The current token string is sent explicitly in the query to check it against /me.
		string query = "/me?access_token=" + AccessToken.CurrentAccessToken.TokenString;

		FBAPI(query, HttpMethod.GET, FacebookRequestType.AccessTokenValid, 
			delegate(IGraphResult response)
			{
				if(response == null){
					GGLog.LogWarning("Time out for GetUserPermissions request.", LogMessageType.FACEBOOK);
					if( callback != null ){
						callback(false);
					}
				}
				else if (callback != null)
				{
					// True exactly when the response carries no error string.
					callback(String.IsNullOrEmpty(response.Error));
				}
	      	});
	}

	private bool IsFacebookReady()
	{
		// Both conditions are required; every not-ready failure path in this class depends on this
		// check.
		return FB.IsInitialized && FB.IsLoggedIn;
	}

	#endregion
}
