/*
 * Lives dialog view that turns button presses into three signals (close, buy and ask). It exposes
 * setters the mediator calls to show the lives count, refill timer, refill cost and title.
 * OnAttachToWindow must run before any method that touches the window or its "Ask" and "Buy"
 * actions. There are two layouts: a regular one with a count and buy button, and an unlimited one
 * with an infinity icon and buying disabled.
 */
using System;
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class GetLivesDialog : View, IWindowListener
{
    public TextMeshProUGUI LivesCount;

    public TextMeshProUGUI TimeLeft;

    public GameObject Countdown;

    public GameObject InfiniteIcon;

    public TextMeshProUGUI DescriptionText;

    public TextMeshProUGUI TimeMessageText;
    
    private IWindow _window;

    private IActionButton _askButton;

    private IActionButtonSecondaryText _buyButton;

    private readonly Signal _closeButtonClickedSignal = new Signal();

    private readonly Signal _buyLivesButtonClickedSignal = new Signal();

    private readonly Signal _askForLivesButtonClickedSignal = new Signal();

    public string AskButtonText
    {
        set { _askButton.Text = value; }
    }

    public string BuyButtonText
    {
        set { _buyButton.Text = value; }
    }

    public void OnCloseClicked()
    {
        _closeButtonClickedSignal.Dispatch();
    }

    public void OnBuyLivesClicked()
    {
        _buyLivesButtonClickedSignal.Dispatch();
    }

    public void OnAskForLivesClicked()
    {
        _askForLivesButtonClickedSignal.Dispatch();
    }

    /// <summary>
    /// The count label is reactivated here because EnableUnlimitedLives hides it.
    /// </summary>
    public void CurrentLives(int currentLives)
    {
        if (!LivesCount.gameObject.activeSelf)
        {
            LivesCount.gameObject.SetActive(true);
        }
        LivesCount.text = "" + currentLives;
    }

    /// <summary>
    /// When buying is off, the same buy action shows the ask label and the description switches to
    /// the get-more-lives text. RecalculateActions follows the Enable change so the window lays out
    /// the button.
    /// </summary>
    public void SetBuyingEnabled(bool value)
    {
        Countdown.SetActive(value);
        _buyButton.Enable = value;
        _window.RecalculateActions();
        _buyButton.Text = value ? Localize.Text("dialog_outOfLives_buttonBuy")
            : Localize.Text("dialog_outOfLives_buttonAsk");
        DescriptionText.text = value ? Localize.Text("dialog_outOfLives_desc")
            : Localize.Text("dialog_getMoreLives_desc");

    }

    public void SetTime(string value)
    {
        TimeLeft.text = value;
    }

    /// <summary>
    /// Formats as hours:minutes:seconds; for example, 3725 gives 01:02:05. TimeSpan.Hours leaves
    /// out whole days, and for zero or negative input the previous text stays.
    /// </summary>
    public void RemainingTimeSeconds(int remainingTimeSeconds)
    {
        TimeSpan t = TimeSpan.FromSeconds(remainingTimeSeconds);

        if (t.TotalSeconds > 0f)
        {
            TimeLeft.text = string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
        }
    }

    public void SetToEndless()
    {

    }

    public void SetLivesTitle(bool outOfLives)
    {
        if (outOfLives)
        {
            _window.Title = Localize.Text("dialog_outOfLives_title");
        }
        else
        {
            _window.Title = Localize.Text("dialog_getMoreLives_title");
        }
    }

    /// <summary>
    /// Shown as the buy action's secondary text, written as a plain integer.
    /// </summary>
    public void CostOfRefill(int costOfRefill)
    {
        _buyButton.SecondaryText = "" + costOfRefill;
    }

    public Signal CloseButtonClickedSignal
    {
        get
        {
            return _closeButtonClickedSignal;
        }
    }

    public Signal BuyLivesButtonClickedSignal
    {
        get
        {
            return _buyLivesButtonClickedSignal;
        }
    }

    public Signal AskForLivesButtonClickedSignal
    {
        get { return _askForLivesButtonClickedSignal; }
    }

    /// <summary>
    /// Buying is disabled here, and DisableUnlimitedLives does not turn it back on. The mediator's
    /// regular update restores it through SetBuyingEnabled.
    /// </summary>
    public void EnableUnlimitedLives()
    {
        LivesCount.gameObject.SetActive(false);
        InfiniteIcon.SetActive(true);
        _buyButton.Enable = false;
        Countdown.SetActive(true);
        _window.Title = Localize.Text("dialog_getMoreLives_title");
        TimeMessageText.text = Localize.Text("dialog_getMoreLives_desc");
        _window.RecalculateActions();
    }

    public void DisableUnlimitedLives()
    {
        LivesCount.gameObject.SetActive(true);
        InfiniteIcon.SetActive(false);
        Countdown.SetActive(false);
    }

    /// <summary>
    /// Connects the close button and both actions to the Dispatch methods above. The button-text
    /// setters rely on these fields being assigned.
    /// </summary>
    public void OnAttachToWindow(IWindow window)
    {
        _window = window;
        _askButton = _window.GetAction<IActionButton>("Ask");
        _buyButton = _window.GetAction<IActionButtonSecondaryText>("Buy");
        _askButton.Listener = OnAskForLivesClicked;
        _buyButton.Listener = OnBuyLivesClicked;
        _window.CloseButton.Listener = OnCloseClicked;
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
