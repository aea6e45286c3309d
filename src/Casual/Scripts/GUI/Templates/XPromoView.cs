/*
 * View for the cross-promotion dialog. OnAttachToWindow sets the localized description, title and
 * Play button, hides the StarsBar attachment, and stores the window for CloseWindow. The Play
 * button raises the play event that the mediator handles.
 */
using Com.ElroRia.CasualUI;
using UnityEngine;
using UnityEngine.Events;
using strange.extensions.mediation.impl;
using TMPro;

public class XPromoDialogView : View, IWindowListener
{
	public event UnityAction play;

	public TextMeshProUGUI Title;
	public TextMeshProUGUI Description;

	private IActionButton _playButton;
	private IWindow _window;

	public void OnAttachToWindow( IWindow window )
	{   
		Description.text = Localize.Text ( "crossPromotion_ALL_desc_mobile");

        _window = window;
		_playButton = window.GetAction<IActionButton>("Play");

		if( _playButton != null )
		{
			_playButton.Text = Localize.Text ( "crossPromotion_ALL_button" );
			_playButton.Listener = OnPlay;
		}

		// Hidden here, unlike the level-won dialog, which shows the same attachment.
		_window.GetAttachment( "StarsBar" ).SetActive( false );	
		_window.Title = Localize.Text("crossPromotion_ALL_title");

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

	protected void OnPlay()
	{
		if (play != null)
			play ();
	}

	public void OnWindowVisibilityChanged( bool visible )
	{
	}
}
