/*
 * Panel with message center, friends and settings sections. Click signals go out for each button
 * and for the blocker, while messages, connection and offline state, and status text come in
 * through setters. Its methods update the unread count, show or hide the panel, and open each
 * section.
 */
using System.Collections.Generic;

using strange.extensions.signal.impl;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IMessageCenterPanelView
	{
		Signal MessageCenterClickedSignal { get; }

		Signal FriendsClickedSignal { get; }

		Signal SettingsClickedSignal { get; }

		Signal BlockerClickedSignal { get; }

		Signal AcceptAllButtonClickedSignal { get; }

		Signal ConnectClickedSignal { get; }

		List<MessageVO> Messages { set; }

		bool IsFacebookConnected { set; }

		bool IsOffline { set; }

		string StatusText { set; }

		void UpdateUnreadMessagesCount(int value, bool isFbConnected);

		void HidePanel();

		void ShowPanel();

		void OpenMessageCenter();

		void OpenFriends();

		void OpenSettings();
	}
}
