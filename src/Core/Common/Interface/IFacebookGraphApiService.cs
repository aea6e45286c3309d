/*
 * Callback-based Facebook Graph access for friend lists, token validity, user data, profile URLs,
 * app requests and story sharing. Results arrive through the passed callbacks rather than as
 * return values. The exceptions are the two permission lists and HasPublishPermissions, which
 * answer directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IFacebookGraphApiService
	{
		List<string> RequiredReadPermissions { get; }

		List<string> RequiredPublishPermissions { get; }

		void GetInvitableFriends(Action<FacebookUserCollection> callback);

		void GetAppFriends(Action<FacebookUserCollection> callback);

		/// <summary>
		/// The callback receives three friend collections in a single call.
		/// </summary>
		void GetAllFriends(Action<FacebookUserCollection, FacebookUserCollection, FacebookUserCollection> callback);

		void IsAccessTokenValid(Action<bool> callback);

		bool HasPublishPermissions();

		void GetUserInformation(Action callback);

		void GetProfileUrl(string id, Action<string> callback);

		/// <summary>
		/// The app request methods each take an array of ids and report back through an
		/// FBAppRequestResultVO.
		/// </summary>
		void AskForLife(string[] id, Action<FBAppRequestResultVO> callback);

		void AskForFriendGate(string[] id, Action<FBAppRequestResultVO> callback);

		void InviteFriends(string[] id, Action<FBAppRequestResultVO> callback);

		void SendLife(string[] id, Action<FBAppRequestResultVO> callback);

		void ShareStory(string path, string graphObjectName, OpenGraphObjectVO openGraphObjectVo, bool explicitSharing, Dictionary<string, object> param, Action<FacebookShareStoryResultEnum> callback);
	}
}
