/// <summary>
/// The friends tabs of the Facebook friends dialog as DisplayedCollections bits (FriendCollectionType.Ingame and .Invitables).
/// </summary>
public static class FacebookFriendsType
{
	public const int FRIENDS_PUZZLE = (int)FriendCollectionType.Ingame;
	public const int FRIENDS_NON_PUZZLE = (int)FriendCollectionType.Invitables;
}
