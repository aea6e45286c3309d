/// <summary>
/// The kinds of Graph API requests FacebookGraphApiService makes.
/// </summary>
public enum FacebookRequestType
{
	UserInformation,
	UserProfileUrl,
	InvitableFriends,
	AppUsers,
	MoreFriends,
	ShareStory,
	AccessTokenValid
}
