/*
 * View for the rate-the-app dialog. Clicks on the window's close and Send buttons dispatch
 * CloseDialogSignal, and SubmitVotingSignal with the number of toggles turned on, for a mediator
 * to act on. Send starts disabled. CheckSubmitButtonState enables it once any star is on and also
 * plays the sound action.
 */
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;

public class SuggestAppRatingDialog : View, IWindowListener
{
    [SerializeField]
    private List<Toggle> stars;
    public TextMeshProUGUI DescriptionText;

    private IActionButton _submitButton;
    private Action _playSound;

    private readonly Signal _closeDialogSignal = new Signal();
    private readonly Signal<int> _submitVotingSignal = new Signal<int>();

    public Signal CloseDialogSignal
    {
        get { return _closeDialogSignal; }
    }

    public Signal<int> SubmitVotingSignal
    {
        get { return _submitVotingSignal; }
    }

    public void CloseDialog()
    {
        _closeDialogSignal.Dispatch();
    }

    public void Submit()
    {
        int selectedStars = GetSelectedStars();
        _submitVotingSignal.Dispatch(selectedStars);
    }

    /// <summary>
    /// Needs OnAttachToWindow and SetPlaySoundAction to have run first, since it uses the button
    /// and the sound action they set.
    /// </summary>
    public void CheckSubmitButtonState()
    {
        int selectedStars = GetSelectedStars();
        _submitButton.Interactable = selectedStars > 0;
        _playSound();
    }

    public void SetPlaySoundAction(Action playSoundAction)
    {
        _playSound = playSoundAction;
    }

    /// <summary>
    /// Counts every toggle that is on, wherever it sits in the list.
    /// </summary>
    private int GetSelectedStars()
    {
        int i = 0;
        for (int j = 0; j < stars.Count; j++)
        {
            if (stars[j].isOn)
            i++;
        }
        return i;
    }


    public void OnAttachToWindow(IWindow window)
    {
        window.CloseButton.Listener = CloseDialog;
        // Expects the window to provide an action named Send.
        this._submitButton = window.GetAction<IActionButton>("Send");
        this._submitButton.Listener = Submit;
        // Stays disabled until a star is selected.
        this._submitButton.Interactable = false;
        window.Title = Localize.Text("dialog_rateNow_title");
        this._submitButton.Text = Localize.Text("dialog_rateNow_buttonRate");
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
