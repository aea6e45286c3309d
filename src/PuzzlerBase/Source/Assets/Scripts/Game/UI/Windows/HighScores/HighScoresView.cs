/*
 * Presents the high-score window. A presenter pushes texts, the score list and the login state
 * through write-only properties. The view turns button clicks into two signals that listeners can
 * subscribe to. Awake localizes the invite and connect button labels and hides the first-score
 * item before any data arrives.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HighScoresView : View, IHighScoresView
{
	[SerializeField]
	private TextMeshProUGUI highScoresText;
	[SerializeField]
	private TextMeshProUGUI inviteFriendsButtonText;
	[SerializeField]
	private HighscoresList DataList;
	[SerializeField]
	private GameObject FirstScoreItem;
	[SerializeField]
	private GameObject _userImageHolder;
	[SerializeField]
	private GameObject _heartMailHolder;
	[SerializeField]
	private Button buttonInvite;
	[SerializeField]
	private Button buttonConnect;
	[SerializeField]
	private Toggle shareToggle;

	private readonly Signal _connectFacebookSignal = new Signal();
	private readonly Signal _inviteFriendsButtonClickedSignal = new Signal();

	public string HighScoresText
	{
		set { highScoresText.text = value; }
	}

	public string InviteFriendsButtonText
	{
		set { inviteFriendsButtonText.text = value; }
	}

	/// <summary>
	/// SetDataModels takes a list of object, so the score entries are copied one by one into a new
	/// list; a null value throws in the foreach.
	/// </summary>
	public List<HighScoreListItemVO> HighScores
	{
		set
		{
			List<object> list = new List<object>();
			foreach (HighScoreListItemVO o in value)
			{
				list.Add(o);
			}
			DataList.SetDataModels(list);
		}
	}

	public Signal FacebookConnectSignal
	{
		get { return _connectFacebookSignal; }
	}

	public Signal InviteFriendsButtonClickedSignal
	{
		get { return _inviteFriendsButtonClickedSignal; }
	}

	/// <summary>
	/// True shows the invite button, user image, heart mail holder and share toggle and hides the
	/// connect button; false does the reverse. Each reference is null-checked, so any of them may
	/// be left unassigned.
	/// </summary>
	public bool IsFBLoggedIn
	{
		set
		{
			if (buttonInvite != null)
			{
				buttonInvite.gameObject.SetActive(value);
			}

			if (_userImageHolder != null)
			{
				_userImageHolder.gameObject.SetActive(value);
			}

			if (_heartMailHolder != null)
			{
				_heartMailHolder.gameObject.SetActive(value);
			}

			if (buttonConnect != null)
			{
				buttonConnect.gameObject.SetActive(!value);
			}

			if (shareToggle != null)
			{
				shareToggle.gameObject.SetActive(value);
			}
		}
	}

	public void SetHighestHighScore(HighScoreListItemVO scoreListItemVo)
	{
		if (FirstScoreItem.gameObject != null)
		{
			FirstScoreItem.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Needs both buttons assigned, each with a TextMeshProUGUI in its children, or the label
	/// lookups fail.
	/// </summary>
	private void Awake()
	{
		FirstScoreItem.gameObject.SetActive(false);

		TextMeshProUGUI inviteText = buttonInvite.GetComponentInChildren<TextMeshProUGUI>();
		inviteText.text = Localize.Text("multiFriendSelector_inviteFriends_title");

		TextMeshProUGUI connectText = buttonConnect.GetComponentInChildren<TextMeshProUGUI>();
		connectText.text = Localize.Text("screen_startGame_connectFacebook");
	}

	public void OnFacebookConnectButtonClicked()
	{
		_connectFacebookSignal.Dispatch();
	}

	public void OnInviteFriendsButtonClicked()
	{
		_inviteFriendsButtonClickedSignal.Dispatch();
	}
}
