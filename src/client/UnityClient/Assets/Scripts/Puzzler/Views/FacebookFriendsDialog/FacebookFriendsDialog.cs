/// <summary>
/// Names the Facebook friends dialog (its descriptor id is the class name).
/// </summary>
public class FacebookFriendsDialog
{
}
