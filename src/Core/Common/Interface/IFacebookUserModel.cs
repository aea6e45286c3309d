/*
 * The current player's Facebook profile fields, friend collections and in-game friend ids.
 * GetCollectionWithType picks a collection by FriendCollectionType, GetAppFriendById finds one app
 * friend, and SetUserInformation takes a string-to-object dictionary. IsFacebookUser and
 * IngameFriendIds are read-only.
 */
using System.Collections.Generic;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IFacebookUserModel
	{
		bool IsFacebookUser { get; }

		bool SendDialogDisplayed { get; set; }

		UserInfoFacebookDataVO UserInfoFacebookDataVo { get; set; }

		string PlatformUserId { get; set; }

		string PlatformPlayerName { get; set; }

		string PlatformPlayerFirstName { get; set; }

		string PlatformPlayerLastName { get; set; }

		List<string> IngameFriendIds { get; }

		FacebookUserCollection AllFriends { get; set; }

		FacebookUserCollection IngameFriends { get; set; }

		FacebookUserCollection InvitableFriends { get; set; }

		FacebookUserCollection GetCollectionWithType(FriendCollectionType type);

		FacebookUser GetAppFriendById(string id);

		void SetUserInformation(Dictionary<string, object> info);

		void Reset();
	}
}
