/*
 * Runs when a dialog trigger fires: it asks DialogTriggerModel for the dialogs matching the
 * trigger type and parameters, picks one at random weighted by Probability, and opens it through
 * OpenDialogSignal when the login and online conditions hold. The trigger's callback runs either
 * right away or as the opened dialog's close callback, so callers can chain game flow onto it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Facebook.Unity;
using strange.extensions.command.impl;
using Com.ElroRia.CasualUI;

public class DialogTriggerCommand : Command
{
    private string selectedDialogName;

    public DialogTriggerCommand() : base()
    {
    }

    [Inject]
    public DialogTriggerVO DialogTriggerVo { get; set; }

    [Inject]
    public DialogTriggerModel DialogTriggerModel { get; set; }

    [Inject]
    public OpenDialogSignal OpenDialogSignal { get; set; }

    [Inject]
    public IGameModeModel GameModeModel { get; set; }

    [Inject]
    public LevelMapProgressHelper LevelMapProgressHelper { get; set; }

    public override void Execute()
    {
        List<DialogTriggerDialogVO> dialogsVO = DialogTriggerModel.GetDialogs(DialogTriggerVo.TriggerType, DialogTriggerVo.TriggerParams);

        DialogTriggerDialogVO selectedDialogVo = SelectDialog(dialogsVO);
        // Connection and Facebook login are checked only when the trigger asks for them; otherwise
        // they count as satisfied.
        Boolean isOnline = DialogTriggerVo.TriggerConnectionNeeded ? GameModeModel.isOnline() : true;
        Boolean isLoggedIn = DialogTriggerVo.TriggerFacebookNeeded ? FB.IsLoggedIn : true;

        // Check if player is logged in
        if (!FB.IsLoggedIn)
        {
            // Without a Facebook login no dialog opens, whatever TriggerFacebookNeeded says; only
            // the callback runs.
            TriggerCallback();
        }
        else if (selectedDialogVo != null && isOnline && isLoggedIn)
        {
            OpenDialog(selectedDialogVo);
        }
        else
        {
            TriggerCallback();
        }
    }

    private void OpenDialog(DialogTriggerDialogVO selectedDialog)
    {
        OpenDialogVO openDialogVo = new OpenDialogVO(selectedDialog.DialogDescription, selectedDialog.DialogProperties, true);
        // Handing TriggerCallback to the dialog delays the caller's callback until the dialog
        // closes instead of running it now.
        openDialogVo.CloseCallback = TriggerCallback;
        OpenDialogSignal.Dispatch(openDialogVo);
    }

    private DialogTriggerDialogVO SelectDialog(List<DialogTriggerDialogVO> dialogs)
    {
        // GetDialogs returns null for a trigger type with no dialogs, which means no dialog opens.
        if (dialogs == null)
        {
            return null;
        }

        int total = 0;
        List<int> totals = new List<int>();
        foreach (var dialogVo in dialogs)
        {
            total += dialogVo.Probability;
            totals.Add(total);
        }

        // The range is at least 100, so weights summing below 100 leave a share with no dialog:
        // weights 30 and 20 give totals 30 and 50, and values 50 to 99 select nothing, so Execute
        // only runs the callback. Weights of 100 and 50 are drawn over 150; an empty list always
        // yields null.
        total = Math.Max(100, total);
        // Random.value lies in 0 to 1 inclusive, so randomValue runs from 0 up to total.
        int randomValue = (int)(UnityEngine.Random.value * total);

        DialogTriggerDialogVO selectedDialog = null;
        for (int i = 0; i < dialogs.Count; i++)
        {
            if (randomValue < totals[i])
            {
                selectedDialog = dialogs[i];
                break;
            }
        }

        return selectedDialog;
    }

    private void TriggerCallback()
    {
        // callback is optional; a null UnityEvent is skipped.
        if (DialogTriggerVo.callback != null)
        {
            DialogTriggerVo.callback.Invoke();
        }
    }
}
