using System;
using System.Collections.Generic;

/// <summary>
/// The signed-in Facebook player and the friend lists read from the Graph API.
/// </summary>
public class FacebookUserModel : IFacebookUserModel
{
	public FacebookUserModel()
	{
		Reset();
	}

	public bool IsFacebookUser
	{
		get { return !string.IsNullOrEmpty(PlatformUserId); }
	}

	public bool SendDialogDisplayed { get; set; }

	public UserInfoFacebookDataVO UserInfoFacebookDataVo { get; set; }

	public string PlatformUserId { get; set; }

	public string PlatformPlayerName { get; set; }

	public string PlatformPlayerFirstName { get; set; }

	public string PlatformPlayerLastName { get; set; }

	// the Facebook ids of the friends who play the game
	public List<string> IngameFriendIds
	{
		get
		{
			var ids = new List<string>();
			if (IngameFriends != null)
			{
				foreach (FacebookUser user in IngameFriends.Users)
				{
					ids.Add(user.Id);
				}
			}
			return ids;
		}
	}

	public FacebookUserCollection AllFriends { get; set; }

	public FacebookUserCollection IngameFriends { get; set; }

	public FacebookUserCollection InvitableFriends { get; set; }

	public FacebookUserCollection GetCollectionWithType(FriendCollectionType type)
	{
		switch (type)
		{
			case FriendCollectionType.All:
				return AllFriends;
			case FriendCollectionType.Ingame:
				return IngameFriends;
			case FriendCollectionType.Invitables:
				return InvitableFriends;
			default:
				return null;
		}
	}

	public FacebookUser GetAppFriendById(string id)
	{
		if (IngameFriends != null)
		{
			foreach (FacebookUser user in IngameFriends.Users)
			{
				if (user.Id == id)
				{
					return user;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Takes the answer of the Graph API "/me" request.
	/// </summary>
	public void SetUserInformation(Dictionary<string, object> info)
	{
		var vo = new UserInfoFacebookDataVO();
		vo.FacebookUserId = FacebookUserCollection.GetString(info, "id");
		vo.FullName = FacebookUserCollection.GetString(info, "name");
		vo.FirstName = FacebookUserCollection.GetString(info, "first_name");
		vo.LastName = FacebookUserCollection.GetString(info, "last_name");
		vo.link = FacebookUserCollection.GetString(info, "link");
		vo.gender = FacebookUserCollection.GetString(info, "gender");
		vo.locale = FacebookUserCollection.GetString(info, "locale");
		vo.birthday = FacebookUserCollection.GetString(info, "birthday");
		vo.email = FacebookUserCollection.GetString(info, "email");
		vo.tokenForBusiness = FacebookUserCollection.GetString(info, "token_for_business");
		vo.isVerified = info.ContainsKey("verified") && Convert.ToBoolean(info["verified"]);
		vo.timezone = info.ContainsKey("timezone") ? Convert.ToInt64(info["timezone"]) : 0;
		vo.ageRange = info.ContainsKey("age_range") ? info["age_range"] : null;
		vo.UserPictureFacebookDataVo = UserInfoFacebookDataVo != null ? UserInfoFacebookDataVo.UserPictureFacebookDataVo : new UserPictureFacebookDataVO();
		UserInfoFacebookDataVo = vo;

		PlatformUserId = vo.FacebookUserId ?? PlatformUserId;
		PlatformPlayerName = vo.FullName ?? string.Empty;
		PlatformPlayerFirstName = vo.FirstName ?? string.Empty;
		PlatformPlayerLastName = vo.LastName ?? string.Empty;
	}

	public void Reset()
	{
		SendDialogDisplayed = false;
		UserInfoFacebookDataVo = null;
		PlatformUserId = null;
		PlatformPlayerName = string.Empty;
		PlatformPlayerFirstName = string.Empty;
		PlatformPlayerLastName = string.Empty;
		AllFriends = null;
		IngameFriends = null;
		InvitableFriends = null;
	}
}
