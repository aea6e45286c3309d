/*
 * Message store fed with server PuzzlerMessage lists; it exposes MessageVO items, accept, delete
 * and read-all actions, and an unread count.
 */
using System.Collections.Generic;

using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;



namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IMessagesModel
	{
		void UpdateMessages(List<PuzzlerMessage> messages);

		void AcceptAllMessage();

		void ReadAll();

		void AcceptMessage(MessageVO messageVo);

		void DeleteMessage(MessageVO messageVo);

		List<MessageVO> GetMessages();

		int GetUnreadMessageCount();
	}
}
