/*
 * Single call that loads cached message center messages.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IMessageCenterCache
	{
		void LoadCacheMessages();
	}
}
