/*
 * StrangeIoC signal types for Facebook friend collection requests and updates, a bool
 * publish-permission result, and a string list for invite responses.
 */
using strange.extensions.signal.impl;

public class FBAllFriendCollectionsRequestSignal : Signal {}
public class FBFriendsCollectionRequestSignal: Signal<FriendCollectionType> { }
public class FBFriendsCollectionUpdateSignal : Signal<FacebookUserCollection, FriendCollectionType> { }
public class GetPublishPermissionSignal : Signal<bool> { }

public class InviteFBFriendsResponseSignal : Signal<System.Collections.Generic.List<string>>
{
}
