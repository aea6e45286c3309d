using System.Collections.Generic;

/// <summary>
/// One page or more of a Graph API friends list ("data" and "paging" of the answer).
/// </summary>
public class FacebookUserCollection
{
	public class PagingCursor
	{
		// the Graph url of the next page; null on the last page
		public string Next { get; set; }
	}

	public FacebookUserCollection()
	{
		Users = new List<FacebookUser>();
		Cursor = new PagingCursor();
	}

	public FacebookUserCollection(IDictionary<string, object> result) : this()
	{
		object data;
		if (result.TryGetValue("data", out data) && data is IEnumerable<object>)
		{
			foreach (object entry in (IEnumerable<object>)data)
			{
				var userData = entry as IDictionary<string, object>;
				if (userData != null)
				{
					AddFacebookUser(ParseUser(userData));
				}
			}
		}

		object paging;
		if (result.TryGetValue("paging", out paging) && paging is IDictionary<string, object>)
		{
			Cursor.Next = GetString((IDictionary<string, object>)paging, "next");
		}
	}

	public IList<FacebookUser> Users { get; private set; }

	public PagingCursor Cursor { get; private set; }

	public void AddFacebookUser(FacebookUser user)
	{
		Users.Add(user);
	}

	public bool IsCollectionComplete()
	{
		return string.IsNullOrEmpty(Cursor.Next);
	}

	/// <summary>
	/// Puts the users of the pages read before in front of this page's users.
	/// </summary>
	public void AddOldCollection(FacebookUserCollection oldCollection)
	{
		for (int i = oldCollection.Users.Count - 1; i >= 0; i--)
		{
			Users.Insert(0, oldCollection.Users[i]);
		}
	}

	private static FacebookUser ParseUser(IDictionary<string, object> userData)
	{
		var user = new FacebookUser(GetString(userData, "id"), GetString(userData, "first_name"), GetString(userData, "last_name"));

		object picture;
		if (userData.TryGetValue("picture", out picture) && picture is IDictionary<string, object>)
		{
			object pictureData;
			if (((IDictionary<string, object>)picture).TryGetValue("data", out pictureData) && pictureData is IDictionary<string, object>)
			{
				user.Profile.Url = GetString((IDictionary<string, object>)pictureData, "url");
			}
		}

		return user;
	}

	internal static string GetString(IDictionary<string, object> source, string key)
	{
		object value;
		return source.TryGetValue(key, out value) && value != null ? value.ToString() : null;
	}
}
