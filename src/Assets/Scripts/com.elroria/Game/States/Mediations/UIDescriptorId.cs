/// <summary>
/// Names of the window descriptors the mediators open and close (as registered by ConfigCasualUICommand).
/// </summary>
public static class UIDescriptorId
{
    public const string ConnectionLostDialog = UIDescriptor.NO_SERVER_CONNECTION;
    public const string FacebookConnectionDialog = UIDescriptor.NO_FACEBOOK_CONNECTION;
    public const string GetLivesDialog = UIDescriptor.GET_LIVES;
    public const string FacebookFriendsDialog = UIDescriptor.FacebookFriends;
    public const string PurchaseDialog = UIDescriptor.PurchaseDialog;
}
