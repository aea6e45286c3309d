/*
 * Window content for the lost-connection error. When attached to a window, it connects the
 * window's close button and its "Reconnect" action to two parameterless signals, and labels them
 * with localized text. It also marks the error as a server connection loss. A mediator subscribes
 * to UICloseDialogSignal and UIReconnectSignal and reads Type to decide what to do; the view
 * itself only forwards clicks.
 */
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class ConnectionLostDialog : View, IWindowListener, IConnectionLostDialog
{
    public const string ReconnectButtonId = "Reconnect";

    [SerializeField]
    private TextMeshProUGUI _description;

    public enum ErrorType
    {
        Default = 0,
        ServerConnectionLost = 1,
        FacebookConnectionFailed = 2
    }

    /// <summary>
    /// Every attach sets this to ServerConnectionLost. The other values appear only if something
    /// assigns Type afterwards, and the mediator branches on it.
    /// </summary>
    public ErrorType Type { get; set; }

    private IWindow _window;

    private readonly Signal _closeButtonClickedSignal = new Signal();

    private readonly Signal _reconnectButtonClickedSignal = new Signal();

    /// <summary>
    /// Needs OnAttachToWindow to have run first, because _window is only assigned there.
    /// </summary>
    public void SetTitle(string text)
    {
        _window.Title = text;
    }

    public void SetDescription(string text)
    {
        _description.text = text;
    }

    public void UICloseDialog()
    {
        _closeButtonClickedSignal.Dispatch();
    }

    public void UIReconnect()
    {
        _reconnectButtonClickedSignal.Dispatch();
    }

    public Signal UICloseDialogSignal
    {
        get
        {
            return _closeButtonClickedSignal;
        }
    }

    public Signal UIReconnectSignal
    {
        get
        {
            return _reconnectButtonClickedSignal;
        }
    }

    public void OnAttachToWindow(IWindow window)
    {
        _window = window;
        _window.CloseButton.Listener = UICloseDialog;
        
        IActionButton button = _window.GetAction<IActionButton>(ReconnectButtonId);        
        button.Listener = UIReconnect;
        button.Text = Localize.Text("dialog_errorNoConnection_button");

        Type = ErrorType.ServerConnectionLost;

        SetTitle(Localize.Text("dialog_errorNoConnection_title"));
        SetDescription(Localize.Text("dialog_errorNoConnection_desc"));
    }

    public void OnWindowVisibilityChanged(bool visible)
    {
    }

    public void OnCloseWindow()
    {
    }

    public void OnAnimationEvent(string eventText)
    {
    }
}
