// Stand-in for the Facebook SDK for Unity (Facebook.Unity): FB, FacebookSettings, AccessToken, IFacebookCallbackHandler. Local sign-in, no network.
using System;
using System.Collections;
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

	// Answers every call on this machine, on a later frame as the SDK does: logging in signs in one local user with the
	// asked permissions, app requests go to nobody but report the given recipients, Graph API calls answer from a small
	// local data set (the local people below: the signed-in user's friends are the others; those who play are the app friends).
	public static class FB
	{
		private const string LocalToken = "local_token";
		private const int DefaultLimit = 25;
		private static int s_requestCount;
		private static int s_storyCount;

		// id, first name, last name, plays the game
		private static readonly object[][] s_localPeople =
		{
			new object[] { "local_user", "Local", "Player", true },
			new object[] { "local_friend_1", "Anna", "Friend", true },
			new object[] { "local_friend_2", "Ben", "Friend", true },
			new object[] { "local_invitable_1", "Clara", "Invitable", false },
			new object[] { "local_invitable_2", "David", "Invitable", false },
		};

		// The local people with the user's friends from setting FACEBOOK_FRIENDS when given
		// ("id:first:last:1" for a friend who plays, ":0" for an invitable one, comma-separated)
		private static object[][] LocalPeople
		{
			get
			{
				string friends = Environment.GetEnvironmentVariable("FACEBOOK_FRIENDS");
				if (string.IsNullOrEmpty(friends))
					return s_localPeople;
				List<object[]> people = new List<object[]> { s_localPeople[0] };
				foreach (string friend in friends.Split(','))
				{
					string[] parts = friend.Split(':');
					people.Add(new object[] { parts[0], parts[1], parts[2], parts[3] == "1" });
				}
				return people.ToArray();
			}
		}

		// The signed-in local user: setting FACEBOOK_USER_ID, else the first local person
		private static string LocalUserId
		{
			get { return Environment.GetEnvironmentVariable("FACEBOOK_USER_ID") ?? (string)s_localPeople[0][0]; }
		}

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
				Later(() => onInitComplete());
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

		// Graph paths: me, me/friends, me/invitable_friends (data + paging by limit/offset), {id} (fields=picture),
		// a POST to me/{action} (an Open Graph story); a query with an access_token other than the current one fails.
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData)
		{
			LocalResult result = Graph(query, method);
			if (callback != null)
				Later(() => callback(result));
		}

		private static LocalResult Graph(string query, HttpMethod method)
		{
			if (!IsLoggedIn)
				return LocalResult.Failed("Not logged in");
			int q = query.IndexOf('?');
			string path = (q < 0 ? query : query.Substring(0, q)).Trim('/');
			Dictionary<string, string> args = new Dictionary<string, string>();
			if (q >= 0)
			{
				foreach (string pair in query.Substring(q + 1).Split('&'))
				{
					int eq = pair.IndexOf('=');
					if (eq > 0)
						args[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1));
				}
			}
			string token;
			if (args.TryGetValue("access_token", out token) && token != AccessToken.CurrentAccessToken.TokenString)
				return LocalResult.Failed("Invalid OAuth access token.");

			string me = AccessToken.CurrentAccessToken.UserId;
			if (path.StartsWith("me/") && method == HttpMethod.POST)
			{
				s_storyCount++;
				return LocalResult.Answer(new Dictionary<string, object> { { "id", "local_story_" + s_storyCount } });
			}
			if (path == "me/friends" || path == "me/invitable_friends")
				return FriendsPage(path, me, path == "me/friends", args);
			if (path == "me" || path.IndexOf('/') < 0)
			{
				string id = path == "me" ? me : path;
				Dictionary<string, object> user = Person(id);
				if (user == null)
					return LocalResult.Failed("Unknown object: " + id);
				if (id == me)
				{
					user["name"] = user["first_name"] + " " + user["last_name"];
					user["verified"] = true;
				}
				return LocalResult.Answer(user);
			}
			return LocalResult.Failed("Unknown Graph path: " + path);
		}

		private static LocalResult FriendsPage(string path, string me, bool appFriends, Dictionary<string, string> args)
		{
			string value;
			int limit = args.TryGetValue("limit", out value) ? int.Parse(value) : DefaultLimit;
			int offset = args.TryGetValue("offset", out value) ? int.Parse(value) : 0;
			List<object> friends = new List<object>();
			foreach (object[] person in LocalPeople)
			{
				if ((string)person[0] != me && (bool)person[3] == appFriends)
					friends.Add(Person((string)person[0]));
			}
			Dictionary<string, object> page = new Dictionary<string, object>();
			page["data"] = friends.GetRange(Math.Min(offset, friends.Count), Math.Max(0, Math.Min(limit, friends.Count - offset)));
			Dictionary<string, object> paging = new Dictionary<string, object>();
			if (offset + limit < friends.Count)
			{
				args["offset"] = (offset + limit).ToString();
				List<string> pairs = new List<string>();
				foreach (KeyValuePair<string, string> arg in args)
					pairs.Add(arg.Key + "=" + arg.Value);
				paging["next"] = "local://graph/" + path + "?" + string.Join("&", pairs.ToArray());
			}
			page["paging"] = paging;
			return LocalResult.Answer(page);
		}

		// A local person as the Graph API lists a user, with a picture that is a blank placeholder
		private static Dictionary<string, object> Person(string id)
		{
			object[] found = Array.Find(LocalPeople, person => (string)person[0] == id);
			if (found == null && id != LocalUserId)
				return null;
			Dictionary<string, object> pictureData = new Dictionary<string, object> { { "url", "local://picture/" + id }, { "is_silhouette", true } };
			return new Dictionary<string, object>
			{
				{ "id", id },
				{ "first_name", found != null ? found[1] : id },
				{ "last_name", found != null ? found[2] : string.Empty },
				{ "picture", new Dictionary<string, object> { { "data", pictureData } } },
			};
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
				Later(() => callback(result));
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
				Later(() => callback(result));
			}
		}

		// The SDK's own GameObject, on which its answers come in on a later frame
		private static MonoBehaviour s_answers;

		private static void Later(Action answer)
		{
			if (s_answers == null)
			{
				GameObject go = new GameObject("UnityFacebookSDKPlugin");
				UnityEngine.Object.DontDestroyOnLoad(go);
				s_answers = go.AddComponent<MonoBehaviour>();
			}
			s_answers.StartCoroutine(Answer(answer));
		}

		private static IEnumerator Answer(Action answer)
		{
			yield return null;
			answer();
		}

		public static class Mobile
		{
			public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback)
			{
				LocalResult result = AccessToken.CurrentAccessToken != null ? new LocalResult() : LocalResult.Failed("Not logged in");
				result.AccessToken = AccessToken.CurrentAccessToken;
				if (callback != null)
					Later(() => callback(result));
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

			public static LocalResult Answer(Dictionary<string, object> answer)
			{
				LocalResult result = new LocalResult();
				result.ResultDictionary = answer;
				result.RawResult = Facebook.MiniJSON.Json.Serialize(answer);
				return result;
			}

			public static LocalResult Failed(string error)
			{
				LocalResult result = new LocalResult();
				result.Error = error;
				result.ResultDictionary = new Dictionary<string, object> { { "error", error } };
				result.RawResult = Facebook.MiniJSON.Json.Serialize(result.ResultDictionary);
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
