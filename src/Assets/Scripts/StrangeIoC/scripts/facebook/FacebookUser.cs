/// <summary>
/// A Facebook user (a friend or the player) as the Graph API lists it.
/// </summary>
public class FacebookUser
{
	public FacebookUser(string id, string firstName, string lastName)
	{
		Id = id;
		FirstName = firstName;
		LastName = lastName;
		Profile = new UserPictureFacebookDataVO();
	}

	public string Id { get; private set; }

	public string FirstName { get; private set; }

	public string LastName { get; private set; }

	public string Name
	{
		get { return (FirstName + " " + LastName).Trim(); }
	}

	// the profile picture ("picture.data" of the Graph answer)
	public UserPictureFacebookDataVO Profile { get; private set; }
}
