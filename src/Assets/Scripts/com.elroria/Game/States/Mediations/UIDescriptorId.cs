/// <summary>
/// Names of the window descriptors the mediators open and close (as registered by ConfigCasualUICommand).
/// </summary>
public static class UIDescriptorId
{
	public const string ConnectionLostDialog = "ConnectionLostDialog";
	public const string FacebookConnectionDialog = "FacebookConnectionDialog";
	public const string GetLivesDialog = "GetLivesDialog";
	public const string FacebookFriendsDialog = "FacebookFriendsDialog";
	public const string PurchaseDialog = "PurchaseDialog";
}
