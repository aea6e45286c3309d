/*
 * Adapts the settings window's four actions to events the mediator handles. MusicToggle,
 * SoundToggle, FBConnect and CloseApp each forward to a matching event. The mediator pushes back
 * the title, version, toggle icons and the close button's enabled state through setters. Those
 * setters use the buttons found in OnAttachToWindow, so attachment must come first and each action
 * must exist.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using Com.ElroRia.CasualUI;

[ExecuteInEditMode]
public class SettingsDialogView : View, IWindowListener
{
    public event UnityAction muteMusic;
    public event UnityAction muteSound;
    public event UnityAction connectFacebook;
    public event UnityAction closeApp;

    /// <summary>
    /// The toggle buttons are looked up as ActionButtonIcon because the setters swap their
    /// IconHolder sprites; the close button only needs IActionButton.
    /// </summary>
    private ActionButtonIcon _muteMusicButton;
    private ActionButtonIcon _muteSoundButton;
    private ActionButtonIcon _facebookButton;
    private IActionButton _closeAppButton;

    private IWindow _window;

    /// <summary>
    /// Assigned in the inspector, not looked up from the window like the buttons.
    /// </summary>
    [SerializeField] private TextMeshProUGUI _title;
    [SerializeField] private TextMeshProUGUI _version;

    public void SetTitle(string text)
    {
        _title.text = text;
    }

    public void SetVersion(string text)
    {
        _version.text = text;
    }

    public void OnAttachToWindow(IWindow window)
    {
        _window = window;
        _muteMusicButton = window.GetAction<ActionButtonIcon>("MusicToggle");
        // A missing action is left unbound rather than failing the attachment.
        if (_muteMusicButton != null)
        {
            _muteMusicButton.Listener = OnToggleMusic;
        }

        _muteSoundButton = window.GetAction<ActionButtonIcon>("SoundToggle");
        if (_muteSoundButton != null)
        {
            _muteSoundButton.Listener = OnToggleSound;
        }
        
        _facebookButton = window.GetAction<ActionButtonIcon>("FBConnect");
        if (_facebookButton != null)
        {
            _facebookButton.Listener = OnConnectFacebook;
        }

        _closeAppButton = window.GetAction<IActionButton>("CloseApp");

        if(_closeAppButton != null)
        {
            _closeAppButton.Listener = OnCloseApp;
        }

    }

    public void SetToggleSoundIcon(Sprite sprite)
    {
        _muteSoundButton.IconHolder.sprite = sprite;
    }

    public void SetToggleMusicIcon(Sprite sprite)
    {
        _muteMusicButton.IconHolder.sprite = sprite;
    }

    public void SetToggleFacebookIcon(Sprite sprite)
    {
        _facebookButton.IconHolder.sprite = sprite;
    }

    public void SetCloseButton(bool enabled)
    {
        _closeAppButton.Enable = enabled;
    }

    public void CloseWindow()
    {
        _window.Close();

    }

    protected void OnToggleMusic()
    {
        // Events are raised only when there is a subscriber, so presses before the mediator
        // registers are ignored.
        if (muteMusic != null)
            muteMusic();
    }

    protected void OnToggleSound()
    {
        if (muteSound != null)
            muteSound();
    }
    
    protected void OnConnectFacebook()
    {
        if (connectFacebook != null)
            connectFacebook();
    }


    protected void OnCloseApp()
    {
        if (closeApp != null)
            closeApp();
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
}
