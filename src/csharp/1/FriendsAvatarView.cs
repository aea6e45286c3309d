/*
 * View for one friend's avatar. It shows the friend's texture, switches between a plus icon and a
 * check mark, and turns OnPanelClick calls into PanelClickedSignal dispatches.
 */
using Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FriendsAvatarView : View
{

	[SerializeField]
	private Button _button;

	[SerializeField]
	private GameObject _checkMark;

	[SerializeField]
	private GameObject _plusIcon;

	[SerializeField]
	private Image _userImage;

	public PublicPlayerInfo User;

	private readonly Signal _sendLifeButtonSignal = new Signal();

	protected override void OnDestroy()
	{
		if (_button != null)
		{
			_button.onClick.RemoveAllListeners();
		}
		base.OnDestroy();
	}

	public void UpdateImage(Texture2D texture)
	{
		// Builds a sprite that covers the whole texture, with its pivot at the bottom-left corner,
		// since the default Vector2 is (0,0).
		_userImage.sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), default(Vector2));
		_userImage.sprite.hideFlags = HideFlags.None;
	}
	public void SetCanSendLives(bool canSendLives)
	{
		_plusIcon.SetActive(canSendLives);
		// Exactly one of the two icons is visible at a time.
		_checkMark.SetActive(!canSendLives);
	}
	public UnityAction OnClick
	{
		set
		{
			// Setting the property replaces every existing button listener; without a button, it
			// does nothing.
			if (_button != null)
			{
				_button.onClick.RemoveAllListeners();
				_button.onClick.AddListener(value);
			}
		}
	}
	public Signal PanelClickedSignal
	{
		get
		{
			return _sendLifeButtonSignal;
		}
	}

	public void OnPanelClick()
	{
		_sendLifeButtonSignal.Dispatch();
	}
}
