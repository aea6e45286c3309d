/*
 * Write-only dialog surface; callers set its button actions, texts and connection state but cannot
 * read them back.
 */
using UnityEngine.Events;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IFacebookConnectionDialog
	{
		UnityAction OnCloseButton { set; }

		UnityAction OnReconnectButton { set; }

		UnityAction OnRetryButton { set; }

		UnityAction OnConfirmButton { set; }

		string Title { set; }

		string Description { set; }

		string ButtonText { set; }

		FacebookConnectionState State { set; }
	}
}
