/*
 * Message row that raises accept, send-life, delete and picture-request signals carrying its
 * MessageVO. It takes a picture through UpdatePlayerPicture and receives its image service and
 * user model through setters.
 */
using UnityEngine;

using strange.extensions.signal.impl;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IMessageCenterListItemRenderer
	{
		Signal<MessageVO> AcceptButtonClickedSignal { get; }

		Signal<MessageVO> SendLifeButtonClickedSignal { get; }

		Signal<MessageVO> DeleteMessageButtonClickedSignal { get; }

		Signal<MessageVO> RequestPlayerPictureSignal { get; }

		void UpdatePlayerPicture(Texture2D pic);

		IFacebookImageService FacebookImageService { set; }

		IFacebookUserModel FacebookUserModel { set; }
	}
}
