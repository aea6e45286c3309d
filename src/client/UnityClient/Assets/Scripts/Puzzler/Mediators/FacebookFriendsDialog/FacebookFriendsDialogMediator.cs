/*
 * Connects the Facebook friends dialog view to game signals and models. On register it reads the
 * dialog's payload, picks a friend collection, asks for it by signal, and fills the view when the
 * matching update signal arrives. The selected user ids live here and are kept in step by check
 * events from the view, including the bulk events raised when a list is loaded or "select all" is
 * used. Confirming either hands that selection to a caller's callback or dispatches an invite or
 * send-life signal, depending on the payload's mode, and then closes the dialog.
 */
using System;
using System.Collections.Generic;
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FacebookFriendsDialogMediator : Mediator
{
    [Inject]
    public FacebookFriendsDialogView View { get; set; }

    [Inject]
    public CloseDialogSignal CloseDialogSignal { get; set; }

    [Inject]
    public FBInviteFriendRequestSignal FbInviteFriendRequestSignal { get; set; }

    [Inject]
    public FBFriendsCollectionUpdateSignal FbFriendsCollectionUpdateSignal { get; set; }

    [Inject]
    public FBFriendsCollectionRequestSignal FbFriendsCollectionRequestSignal { get; set; }

    [Inject]
    public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }

    [Inject]
    public FBSendLifeRequestSignal FBSendLifeRequestSignal { get; set; }

    [Inject]
    public PlayerCooldownsModel PlayerCooldownsModel { get; set; }

    [Inject]
    public INetworkHandler NetworkHandler { get; set; }

    [Inject]
    public IFacebookUserModel FacebookUserModel { get; set; }

    public override void OnRegister()
    {
        base.OnRegister();
        View.SetOnCloseButton(CloseDialog);
        View.SetOnConfirmButton(ConfirmSelection);
        View.FriendTabCallback = ChangeCollectionCB;
        View.OnSearchInputCallback = PerformSearch;
        View.OnFriendsChecked = OnFriendsChecked;
        View.AllFriendsCheckCallback = OnAllFriendsChecked;
        // The update listener is added before ChangeCollection dispatches its first request, so an
        // answer that arrives during that dispatch is not missed.
        FbFriendsCollectionUpdateSignal.AddListener(OnFriendsUpdated);

        // Properties are looked up under the same dialog name that CloseDialogSignal uses below.
        dialogPayload = CasualUIManager.Instance.GetProperties<FacebookFriendsDialogVO>("FacebookFriendsDialog");
        if (dialogPayload != null)
        {
            onUsersSelectedCallback = dialogPayload.OnUsersSelected;
            onDialogCancelCallback = dialogPayload.OnDialogCancelled;

            if (!string.IsNullOrEmpty(dialogPayload.Title))
            {
                View.SetTitleText(dialogPayload.Title);
            }

            if (!string.IsNullOrEmpty(dialogPayload.ProgressBarLoca))
            {
                View.SetProgressBarLoca(dialogPayload.ProgressBarLoca);
            }

            View.SetDisplayedCollections(dialogPayload.DisplayedCollections);
            // DisplayedCollections is both the tab mask and the initial choice, and
            // ChangeCollection picks its lowest set bit; for example, 6 shows the Ingame and
            // Invitables tabs and loads Ingame.
            ChangeCollection(dialogPayload.DisplayedCollections);

            View.SetHeartsOn(dialogPayload.ShowHearts);
        }
        else
        {
            // Without a payload, 7 (bits 1, 2 and 4) shows all three tabs, and All is loaded
            // first.
            View.SetDisplayedCollections(7);
            ChangeCollection(1); // 1 = All
        }

        if (dialogPayload != null)
        {
            // Without a payload, or for any other mode, the button keeps the text set in the
            // view's OnAttachToWindow.
            if (dialogPayload.SelectionResult == FacebookFriendsDialogVO.SelectionResultEnum.INVITE)
            {
                View.SetButtonText("multiFriendSelector_inviteFriends_button");
            }
            else if (dialogPayload.SelectionResult == FacebookFriendsDialogVO.SelectionResultEnum.SEND_LIVES)
            {
                View.SetButtonText("multiFriendSelector_sendLife_button");
            }
            else if (dialogPayload.SelectionResult == FacebookFriendsDialogVO.SelectionResultEnum.REQUEST_LIVES)
            {
                View.SetButtonText("multiFriendSelector_askForLife_button");
            }
        }
    }

    public override void OnRemove()
    {
        base.OnRemove();
        // Unsubscribing keeps later collection updates from reaching a mediator whose view is
        // gone.
        FbFriendsCollectionUpdateSignal.RemoveListener(OnFriendsUpdated);
    }

    /// <summary>
    /// This stays None until the first load, so the first valid ChangeCollection call never counts
    /// as a repeat.
    /// </summary>
    private FriendCollectionType currentCollectionType = FriendCollectionType.None;

    /// <summary>
    /// These are the user ids of the checked friends, without duplicates; OnFriendsChecked is the
    /// only place that adds to this list.
    /// </summary>
    private List<string> selectedUsers = new List<string>();

    FacebookFriendsDialogVO dialogPayload;

    /// <summary>
    /// These come from the payload; a selection callback replaces the built-in signal dispatch on
    /// confirm.
    /// </summary>
    private UnityAction<List<string>> onUsersSelectedCallback;
    private UnityAction onDialogCancelCallback;

    private void CloseDialog()
    {
        if (onDialogCancelCallback != null)
        {
            onDialogCancelCallback();
        }

        CloseDialogSignal.Dispatch(new CloseDialogVO("FacebookFriendsDialog", false));
    }

    private void ConfirmSelection()
    {
        // With no connection or no Facebook login, an error dialog opens on top and this dialog
        // stays open with its selection, so the player can try again.
        if (!NetworkHandler.IsInternetAvailable())
        {
            CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("ConnectionLostDialog",
                    new GenericUIPropertiesVO(), true), true);
        } else if (!Facebook.Unity.FB.IsLoggedIn)
        {
            CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("FacebookConnectionDialog",
                    new GenericUIPropertiesVO(), true), true);
        } else
        {
            // A caller's callback takes precedence over the mode; in REQUEST_LIVES mode without a
            // callback nothing is dispatched, but the dialog still closes.
            if (onUsersSelectedCallback != null)
            {
                onUsersSelectedCallback(selectedUsers);
            }
            else if (dialogPayload != null)
            {
                if (dialogPayload.SelectionResult == FacebookFriendsDialogVO.SelectionResultEnum.INVITE)
                {
                    FBInviteFriendRequestVO fbInviteVo = new FBInviteFriendRequestVO();
                    fbInviteVo.InviteTrigger = dialogPayload.InviteTrigger;
                    fbInviteVo.SelectedFriends = selectedUsers;
                    FbInviteFriendRequestSignal.Dispatch(fbInviteVo);
                }
                else if (dialogPayload.SelectionResult == FacebookFriendsDialogVO.SelectionResultEnum.SEND_LIVES)
                {
                    FBSendLifeRequestSignal.Dispatch(selectedUsers);
                }
            }

            CloseDialogSignal.Dispatch(new CloseDialogVO("FacebookFriendsDialog", false));
        }        
    }

    private void ChangeCollectionCB(FriendCollectionType type)
    {
        // The enum is passed on as its bit value, so a tab click takes the same path as the
        // payload mask.
        ChangeCollection((byte)type);
    }

    private void ChangeCollection(int type)
    {
        FriendCollectionType collectionType = FriendCollectionType.None;

        // Bits are tested in the order All, Ingame, Invitables, and the first set bit wins; for
        // example, 7 selects All and 4 selects Invitables, while a value with none of these bits
        // stays None and returns below.
        bool all = (type & 1) == 1;
        bool ingame = (type & 2) == 2;
        bool invitable = (type & 4) == 4;

        if (all)
        {
            collectionType = FriendCollectionType.All;
        }
        else if (ingame)
        {
            collectionType = FriendCollectionType.Ingame;
        }
        else if (invitable)
        {
            collectionType = FriendCollectionType.Invitables;
        }

        // Clicking the active tab again does nothing, so the list is not reloaded and the
        // selection is kept.
        if ((currentCollectionType == collectionType) || collectionType == FriendCollectionType.None)
        {
            return;
        }
        currentCollectionType = collectionType;

        View.ShowTab(collectionType);
        // The loading state and the disabled, emptied search field last until OnFriendsUpdated
        // receives the matching collection.
        View.SetIsLoadingFriends(true);
        View.SetSearchInputEnabled(false);

        FbFriendsCollectionRequestSignal.Dispatch(collectionType);
    }

    private void OnFriendsUpdated(FacebookUserCollection collection, FriendCollectionType type)
    {
        // Updates for another collection, such as a late answer after the player switched tabs,
        // are dropped.
        if (type != currentCollectionType)
        {
            return;
        }

        View.SetSearchInputEnabled(true);

        FacebookUserCollection filteredCollection;

        // In INVITE and REQUEST_LIVES modes, friends on the matching cooldown are copied out of a
        // new collection, and the received collection is left unchanged.
        if (dialogPayload != null && dialogPayload.SelectionResult == FacebookFriendsDialogVO.SelectionResultEnum.INVITE)
        {
            //When we are in Invite mode, don't show the user if they are in cooldown
            filteredCollection = new FacebookUserCollection();
            foreach (FacebookUser fbuser in collection.Users)
            {
                if (!PlayerCooldownsModel.HasInviteCooldown(fbuser.Id))
                {
                    filteredCollection.AddFacebookUser(fbuser);
                }
            }
        }
        else if (dialogPayload != null && dialogPayload.SelectionResult == FacebookFriendsDialogVO.SelectionResultEnum.REQUEST_LIVES)
        {
            //When we are in Request Lives mode, don't show the user if they are in cooldown
            filteredCollection = new FacebookUserCollection();
            foreach (FacebookUser fbuser in collection.Users)
            {
                if (!PlayerCooldownsModel.HasRequestLifeCooldown(fbuser.Id))
                {
                    filteredCollection.AddFacebookUser(fbuser);
                }
            }
        }
        else
        {
            //Otherwise display all friends
            filteredCollection = collection;
        }

        View.SetFriendCollection(filteredCollection);
        // The selection is cleared first because reapplying the select-all toggle raises check
        // events that refill it through OnFriendsChecked; with the toggle off, it stays empty.
        selectedUsers.Clear();
        View.CheckAllFriendsIfToggle(true);  
    }

    private void OnFriendsChecked(List<KeyValuePair<string, bool>> checks)
    {
        foreach (var check in checks)
        {
            // Entries already in the requested state are skipped, so a repeated check never adds a
            // duplicate id and unchecking an absent id does nothing.
            if ((check.Value && selectedUsers.Contains(check.Key)) || (!check.Value && !selectedUsers.Contains(check.Key)))
            {
                continue;
            }

            if (check.Value)
            {
                selectedUsers.Add(check.Key);
            }
            else
            {
                selectedUsers.Remove(check.Key);
            }
        }
        // The select-all toggle and progress bar then follow the new count, with resetBar false.
        View.UpdateAllCheck(selectedUsers.Count, false);
    }

    private void OnAllFriendsChecked(bool check)
    {
        // The view checks or unchecks every shown friend and reports them in one list, which comes
        // back into OnFriendsChecked.
        View.CheckAllFriends(check, false);
    }

    private void PerformSearch(string needle)
    {
        View.SetNameFilter(needle);
    }
}
