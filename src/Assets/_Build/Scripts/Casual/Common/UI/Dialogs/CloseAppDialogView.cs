/*
 * View for the quit-confirmation dialog. When a window attaches it, the view fills in the
 * localized message and the labels of the CloseApp and Back action buttons. It routes their clicks
 * to the close and back events, which a mediator handles, and CloseWindow lets that handler
 * dismiss the window.
 */
using UnityEngine.UI;

using UnityEngine.Events;
 using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using TMPro;

[UnityEngine.ExecuteInEditMode]
public class CloseAppDialogView : View, IWindowListener
{
    [UnityEngine.SerializeField]
    protected TextMeshProUGUI MessageText;

    public event UnityAction close;
    public event UnityAction back;

    private IActionButton _closeAppButton;
    private IActionButton _backButton;

    private IWindow _window;

    public void OnAttachToWindow(IWindow window)
    {
        // Kept so that CloseWindow can close this window later; calling CloseWindow before this
        // attach leaves it with no window to use.
        _window = window;
        MessageText.text = Localize.Text("dialog_exitGame_desc");

        _closeAppButton = window.GetAction<IActionButton>("CloseApp");
        // A window that lacks this action simply gets no button wired for it.
        if (_closeAppButton != null)
        {
            _closeAppButton.Text = Localize.Text("dialog_exitGame_buttonLeave");
            _closeAppButton.Listener = OnExit;
        }

        _backButton = window.GetAction<IActionButton>("Back");
        if (_backButton != null)
        {
            _backButton.Text = Localize.Text("dialog_exitGame_buttonStay");
            _backButton.Listener = OnBack;
        }
    }

    public void CloseWindow()
    {
        _window.Close();
    }

    protected void OnExit()
    {
        if (close != null)
        {
            close();
        }
    }

    protected void OnBack()
    {
        if (back != null)
        {
            back();
        }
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
