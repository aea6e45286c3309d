using com.elroria.ggLog;
using strange.extensions.command.impl;

/// <summary>
/// Answers a request for one friends collection: from the Facebook user model when it is there,
/// else from the Graph API (kept in the model), and tells it with FBFriendsCollectionUpdateSignal.
/// </summary>
public class FBFriendsCollectionRequestCommand : Command
{
    [Inject]
    public FriendCollectionType CollectionType { get; set; }

    [Inject]
    public IFacebookUserModel FacebookUserModel { get; set; }

    [Inject]
    public IFacebookGraphApiService FacebookGraphApiService { get; set; }

    [Inject]
    public FBFriendsCollectionUpdateSignal FBFriendsCollectionUpdateSignal { get; set; }

    public override void Execute()
    {
        FacebookUserCollection collection = FacebookUserModel.GetCollectionWithType(CollectionType);
        if (collection != null)
        {
            FBFriendsCollectionUpdateSignal.Dispatch(collection, CollectionType);
            return;
        }

        GGLog.Log("FBFriendsCollectionRequestCommand: requesting " + CollectionType + " friends", LogMessageType.FACEBOOK);
        Retain();
        switch (CollectionType)
        {
            case FriendCollectionType.All:
                FacebookGraphApiService.GetAllFriends(OnAllFriends);
                break;
            case FriendCollectionType.Ingame:
                FacebookGraphApiService.GetAppFriends(OnIngameFriends);
                break;
            case FriendCollectionType.Invitables:
                FacebookGraphApiService.GetInvitableFriends(OnInvitableFriends);
                break;
            default:
                Release();
                break;
        }
    }

    private void OnAllFriends(FacebookUserCollection ingame, FacebookUserCollection invitables, FacebookUserCollection all)
    {
        FacebookUserModel.IngameFriends = ingame;
        FacebookUserModel.InvitableFriends = invitables;
        FacebookUserModel.AllFriends = all;
        Answer(all);
    }

    private void OnIngameFriends(FacebookUserCollection collection)
    {
        FacebookUserModel.IngameFriends = collection;
        Answer(collection);
    }

    private void OnInvitableFriends(FacebookUserCollection collection)
    {
        FacebookUserModel.InvitableFriends = collection;
        Answer(collection);
    }

    private void Answer(FacebookUserCollection collection)
    {
        FBFriendsCollectionUpdateSignal.Dispatch(collection, CollectionType);
        Release();
    }
}
