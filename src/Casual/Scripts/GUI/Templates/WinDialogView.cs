/*
 * View half of the level-won dialog. It exposes setters for its four text fields and the character
 * image, and turns window button presses into next and share events for its mediator. The window
 * wiring happens in OnAttachToWindow, which must run before CloseWindow, since _window is only
 * assigned there.
 */
using Com.ElroRia.CasualUI;
using UnityEngine;
using UnityEngine.Events;
using strange.extensions.mediation.impl;
using UnityEngine.UI;
using TMPro;

[ExecuteInEditMode]
public class WinDialogView : View, IWindowListener
{
	public Image CharacterImage;

	[SerializeField]
	protected TextMeshProUGUI MessageText;

	[SerializeField]
	protected TextMeshProUGUI LevelText;

	[SerializeField]
	protected TextMeshProUGUI ScoreNumberText;

	[SerializeField]
	protected TextMeshProUGUI ScoreTitleText;

	public event UnityAction next;
	public event UnityAction share;

	private IActionButton _tryAgainButton;
	private IActionButton _shareButton;
	private IWindow _window;

	public void SetLevelText(string text)
	{
		LevelText.text = text;
	}

	public void SetMessageText(string text)
	{
		MessageText.text = text;
	}

	public void SetScoreText(string text)
	{
		ScoreNumberText.text = text;
	}

	public void SetScoreTitleText(string text)
	{
		ScoreTitleText.text = text;
	}

	public void OnAttachToWindow( IWindow window )
	{
		_window = window;

		// The action named "Next" is bound here; its label and listener are set only if the window
		// supplies that action.
		_tryAgainButton = window.GetAction<IActionButton>("Next");

		if(_tryAgainButton != null)
		{
			_tryAgainButton.Text = Localize.Text("dialog_levelWon_buttonNext");
			_tryAgainButton.Listener = OnNext;
		}

		_shareButton = window.GetAction<IActionButton>("Share");

		if(_shareButton != null)
		{
			_shareButton.Text = Localize.Text ( "Share" );
			_shareButton.Listener = OnShare;
		}

		// There is no null check, so the window must have an attachment named StarsBar; it is
		// shown for this dialog.
		_window.GetAttachment( "StarsBar" ).SetActive( true );
	}

	public void CloseWindow()
	{
		_window.Close ();
	}

	public void OnCloseWindow()
	{

	}

	public void OnAnimationEvent( string eventText )
	{

	}

	protected void OnNext()
	{
		// The null check skips raising the event when no mediator has subscribed.
		if (next != null)
			next ();
	}

	protected void OnShare()
	{
		if (share != null)
			share ();
	}

	public void OnWindowVisibilityChanged( bool visible )
	{

	}
}
