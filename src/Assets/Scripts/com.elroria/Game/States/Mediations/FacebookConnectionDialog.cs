/*
 * Facebook-connect dialog view with four visual states: Connect, Loading, Success and Failure. It
 * switches between them by toggling one image and one action button per state. The mediator sets
 * State, then Title, Description and ButtonText, and attaches listeners to the Connect, Continue
 * and TryAgain actions that OnAttachToWindow fetches from the window. While Loading, the close
 * button is disabled, and Update re-enables it after a fixed timeout so the dialog can still be
 * closed if no result arrives.
 */
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

internal class FacebookConnectionDialog : View, IWindowListener, IFacebookConnectionDialog
{
    /// <summary>
    /// Seconds the close button stays disabled in the Loading state before Update re-enables it.
    /// </summary>
    private const int CloseButtonTimout = 15;

    [SerializeField]
    private  TMPro.TextMeshProUGUI labelDescription;

    [SerializeField]
    private  GameObject imageConnect;

    [SerializeField]
    private  GameObject imageFalure;

    [SerializeField]
    private  GameObject imageSuccess;

    [SerializeField]
    private GameObject imageProgress;

    private IActionButton _connect;

    private IActionButton _confirm;

    private IActionButton _retry;

    private FacebookConnectionState _currentState;

    private IWindow _window;

    private bool _timeOutInProgress;

    /// <summary>
    /// Counts down from CloseButtonTimout by frame time while _timeOutInProgress is set.
    /// </summary>
    private float _timeLeft;

    public UnityAction OnCloseButton
    {
        set
        {
            this._window.CloseButton.Listener = value;
        }
    }

    public UnityAction OnReconnectButton
    {
        set
        {
            if (this._connect != null)
            {
                this._connect.Listener = value;
            }
        }
    }

    public UnityAction OnRetryButton
    {
        set
        {
            if (this._retry != null)
            {
                this._retry.Listener = value;
            }
        }
    }

    public UnityAction OnConfirmButton
    {
        set
        {
            if (this._confirm != null)
            {
                this._confirm.Listener = value;
            }
        }
    }

    public string Title
    {
        set
        {
            this._window.Title = value;
        }
    }

    public string Description
    {
        set
        {
            if (this.labelDescription != null)
            {
                this.labelDescription.text = value;
            }
        }
    }

    /// <summary>
    /// Applies to the button belonging to the current state, so State must be set before
    /// ButtonText. In Loading no button matches, and the text is dropped.
    /// </summary>
    public string ButtonText
    {
        set
        {
            IActionButton actionButton = null;

            switch (this._currentState)
            {
                case FacebookConnectionState.Connect:
                    actionButton = this._connect;
                    break;
                case FacebookConnectionState.Success:
                    actionButton = this._confirm;
                    break;
                case FacebookConnectionState.Failure:
                    actionButton = this._retry;
                    break;
            }

            if (actionButton != null)
            {
                actionButton.Text = value;
            }
        }
    }

    /// <summary>
    /// Any state change cancels a running timeout, and only Loading starts a new one. For example,
    /// Loading followed by Failure after 3 seconds leaves the close button enabled and the
    /// countdown stopped. The buttons are used directly here, so OnAttachToWindow must have run.
    /// RecalculateActions comes last so the window lays out the newly enabled buttons.
    /// </summary>
    public FacebookConnectionState State
    {
        set
        {
            this._currentState = value;
            this._timeOutInProgress = false;
            this._window.CloseButton.Enable = value != FacebookConnectionState.Loading;
            if (value == FacebookConnectionState.Loading)
            {
                this._timeLeft = CloseButtonTimout;
                this._timeOutInProgress = true;
            }

            this.imageConnect.gameObject.SetActive(value == FacebookConnectionState.Connect);
            this.imageFalure.gameObject.SetActive(value == FacebookConnectionState.Failure);
            this.imageSuccess.gameObject.SetActive(value == FacebookConnectionState.Success);
            this.imageProgress.gameObject.SetActive(value == FacebookConnectionState.Loading);

            this._connect.Enable = value == FacebookConnectionState.Connect;
            this._confirm.Enable = value == FacebookConnectionState.Success;
            this._retry.Enable = value == FacebookConnectionState.Failure;

            this._window.RecalculateActions();
        }
    }

    /// <summary>
    /// Example: entering Loading sets 15 seconds. Once the frame times add up to just over 15
    /// seconds, _timeLeft drops below zero, the close button is enabled once and the countdown
    /// stops.
    /// </summary>
    private void Update()
    {
        if (!this._timeOutInProgress)
        {
            return;
        }

        this._timeLeft -= Time.deltaTime;
        if (this._timeLeft < 0)
        {
            this._window.CloseButton.Enable = true;
            this._timeOutInProgress = false;
        }
    }
    /// <summary>
    /// The action ids must match actions defined on the window. The listener setters skip any
    /// action that was not found.
    /// </summary>
    public void OnAttachToWindow(IWindow window)
    {
        this._window = window;
        this._connect = window.GetAction<IActionButton>("Connect");
        this._confirm = window.GetAction<IActionButton>("Continue");
        this._retry = window.GetAction<IActionButton>("TryAgain");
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
