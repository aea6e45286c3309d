/*
 * Mediator for the quit-confirmation dialog: on register it listens to the view's close and back
 * events, quitting the application or closing the window, and it unsubscribes on removal.
 */
using strange.extensions.mediation.impl;

public class CloseAppDialogMediator : Mediator
{
    [Inject]
    public CloseAppDialogView View { get; set; }

    public override void OnRegister()
    {
        View.close += OnCloseApp;
        View.back += OnBack;
    }

    public override void OnRemove()
    {
        View.close -= OnCloseApp;
        View.back -= OnBack;
    }

    public void OnBack()
    {
        View.CloseWindow();
    }

    public void OnCloseApp()
    {
        UnityEngine.Application.Quit();
    }
}
