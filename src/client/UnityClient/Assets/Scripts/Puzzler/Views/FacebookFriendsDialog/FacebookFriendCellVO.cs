/// <summary>
/// One friend in the Facebook friends dialog list.
/// </summary>
public class FacebookFriendCellVO
{
	public FacebookFriendCellVO(FacebookUser user)
	{
		Name = user.Name;
		UserId = user.Id;
	}

	public string Name { get; private set; }

	public string UserId { get; private set; }

	public bool Checked { get; set; }
}
