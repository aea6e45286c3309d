// Stand-in for the Facebook SDK for Unity (Facebook.Unity): FB, FacebookSettings, AccessToken, IFacebookCallbackHandler. Local sign-in, no network.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	internal interface IFacebookCallbackHandler
	{
	}

	public static class FacebookSettings
	{
		public static string AppId
		{
			get { return "FACEBOOK_APP_ID"; }
		}
	}

	public class AccessToken
	{
		public AccessToken(string tokenString, string userId, DateTime expirationTime, IEnumerable<string> permissions, DateTime? lastRefresh)
		{
			TokenString = tokenString;
			UserId = userId;
			ExpirationTime = expirationTime;
			Permissions = permissions;
			LastRefresh = lastRefresh;
		}

		public static AccessToken CurrentAccessToken { get; internal set; }

		public string TokenString { get; private set; }

		public string UserId { get; private set; }

		public DateTime ExpirationTime { get; private set; }

		public IEnumerable<string> Permissions { get; private set; }

		public DateTime? LastRefresh { get; private set; }
	}

	// Answers every call at once, on this machine: logging in signs in one local user with the asked permissions,
	// app requests go to nobody but report the given recipients, Graph API calls fail (there is no network).
	public static class FB
	{
		private const string LocalUserId = "local_user";
		private const string LocalToken = "local_token";
		private static int s_requestCount;

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn
		{
			get { return AccessToken.CurrentAccessToken != null; }
		}

		public static string AppId
		{
			get { return FacebookSettings.AppId; }
		}

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			IsInitialized = true;
			if (onInitComplete != null)
				onInitComplete();
		}

		public static void ActivateApp()
		{
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			LogIn(permissions, callback);
		}

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			LogIn(permissions, callback);
		}

		public static void LogOut()
		{
			AccessToken.CurrentAccessToken = null;
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData)
		{
			if (callback != null)
				callback(LocalResult.Failed("Graph API is not reachable: " + query));
		}

		public static void AppRequest(string message, OGActionType actionType, string objectId, IEnumerable<string> to, string data, string title, FacebookDelegate<IAppRequestResult> callback)
		{
			AppRequest(message, to, title, callback);
		}

		public static void AppRequest(string message, IEnumerable<string> to, string title, FacebookDelegate<IAppRequestResult> callback)
		{
			LocalResult result = new LocalResult();
			if (!IsLoggedIn)
			{
				result = LocalResult.Failed("Not logged in");
			}
			else
			{
				s_requestCount++;
				result.RequestID = "local_request_" + s_requestCount;
				result.To = to != null ? new List<string>(to) : new List<string>();
			}
			if (callback != null)
				callback(result);
		}

		private static void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			List<string> granted = new List<string>();
			if (AccessToken.CurrentAccessToken != null)
				granted.AddRange(AccessToken.CurrentAccessToken.Permissions);
			if (permissions != null)
			{
				foreach (string permission in permissions)
				{
					if (!granted.Contains(permission))
						granted.Add(permission);
				}
			}
			AccessToken.CurrentAccessToken = new AccessToken(LocalToken, LocalUserId, DateTime.Now.AddDays(60), granted, DateTime.Now);
			if (callback != null)
			{
				LocalResult result = new LocalResult();
				result.AccessToken = AccessToken.CurrentAccessToken;
				callback(result);
			}
		}

		public static class Mobile
		{
			public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback)
			{
				LocalResult result = AccessToken.CurrentAccessToken != null ? new LocalResult() : LocalResult.Failed("Not logged in");
				result.AccessToken = AccessToken.CurrentAccessToken;
				if (callback != null)
					callback(result);
			}
		}

		// One result type for every callback the stand-in answers.
		private sealed class LocalResult : ILoginResult, IAccessTokenRefreshResult, IGraphResult, IAppRequestResult
		{
			public LocalResult()
			{
				ResultDictionary = new Dictionary<string, object>();
				ResultList = new List<object>();
				RawResult = "{}";
			}

			public static LocalResult Failed(string error)
			{
				LocalResult result = new LocalResult();
				result.Error = error;
				result.RawResult = Facebook.MiniJSON.Json.Serialize(new Dictionary<string, object> { { "error", error } });
				return result;
			}

			public string Error { get; set; }

			public IDictionary<string, object> ResultDictionary { get; set; }

			public string RawResult { get; set; }

			public bool Cancelled { get; set; }

			public AccessToken AccessToken { get; set; }

			public IList<object> ResultList { get; set; }

			public Texture2D Texture { get; set; }

			public string RequestID { get; set; }

			public IEnumerable<string> To { get; set; }
		}
	}
}
