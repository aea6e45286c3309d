/*
 * Three kinds of friend event, valued 0 to 2 in declaration order.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public enum FriendEventType
	{
		Beaten,
		Passed,
		First
	}
}
