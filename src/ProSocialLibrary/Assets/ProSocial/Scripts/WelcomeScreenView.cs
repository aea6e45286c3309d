/*
 * Binds the welcome screen's FBConnect and Play window actions to its connect and play events,
 * which the mediator subscribes to. If either action is missing, it is left unbound.
 */
using com.elroria.cyleNor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using Com.ElroRia.CasualUI;

[ExecuteInEditMode]
public class WelcomeScreenView : View, IWindowListener
{
    #region Fields

    public event UnityAction connect;
    public event UnityAction play;

    private IActionButton _facebookConnectButton;
    private IActionButton _playButton;
    
    private IWindow _window;

    #endregion

    #region Public Methods

    public void OnAttachToWindow(IWindow window)
    {
        _window = window;
        _facebookConnectButton = window.GetAction<IActionButton>("FBConnect");
        if (_facebookConnectButton != null)
        {
            _facebookConnectButton.Listener = OnConnect;
        }


        _playButton = window.GetAction<IActionButton>("Play");
        if (_playButton != null)
        {
            _playButton.Text = Localize.Text("screen_startGame_Play");
            _playButton.Listener = OnPlay;
        }
    }

    /// <summary>
    /// Swaps the label between the logout and connect texts. It uses the button found in
    /// OnAttachToWindow, so that must have run and found FBConnect first.
    /// </summary>
    public void SetConnectButton(bool connected)
    {
        if (connected)
        {
            _facebookConnectButton.Text = Localize.Text("facebookLogout_startScreen_button_mobile");
        }
        else
        {
            _facebookConnectButton.Text = Localize.Text("screen_startGame_connectFacebook");
        }
    }
    /// <summary>
    /// Depends on the window stored by OnAttachToWindow.
    /// </summary>
    public void CloseWindow()
    {
        _window.Close();
    }

    protected void OnConnect()
    {
        // Raised only when subscribed; presses with no subscriber are dropped.
        if (connect != null)
            connect();
    }

    protected void OnPlay()
    {
        if (play != null)
            play();
    }

    public void OnCloseWindow()
    {
    }

    public void OnAnimationEvent(string eventText)
    {
    }

    public void OnWindowVisibilityChanged(bool visible)
    {
    }

    #endregion
}
