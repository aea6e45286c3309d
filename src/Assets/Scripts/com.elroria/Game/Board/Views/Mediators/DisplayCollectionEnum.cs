/// <summary>
/// DisplayedCollections values of the Facebook friends dialog (bits: 1 all, 2 in game, 4 invitable).
/// </summary>
public static class DisplayCollectionEnum
{
	public const int ALL_WITHOUT_COLLECTIONS = (int)FriendCollectionType.All;
}
