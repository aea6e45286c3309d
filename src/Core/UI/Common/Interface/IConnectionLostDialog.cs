/*
 * Strange view for a lost-connection dialog with an error type, close and reconnect signals, and
 * the UI methods that match them.
 */
using strange.extensions.mediation.api;
using strange.extensions.signal.impl;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IConnectionLostDialog : IView
	{
		ConnectionLostDialog.ErrorType Type { get; set; }

		Signal UICloseDialogSignal { get; }

		Signal UIReconnectSignal { get; }

		void UICloseDialog();

		void UIReconnect();
	}
}
