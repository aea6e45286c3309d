/*
 * Presents the friends dialog: the friend list, a search field, three collection tabs, two heart
 * images, and the window's "SelectAll" toggle and "Send" button, which it takes from the window in
 * OnAttachToWindow. It keeps no selection of its own. Tab clicks, search text, list checks and the
 * select-all toggle go to callbacks set by the mediator, which drives the view back through its
 * public setters. Start, OnDestroy, SetOnConfirmButton and SetOnCloseButton use the window actions
 * without a null check, so OnAttachToWindow has to run before them.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Com.ElroRia.CasualUI;
using TMPro;
using System.Collections.Generic;

public class FacebookFriendsDialogView : strange.extensions.mediation.impl.View, IWindowListener
{
	[SerializeField] FacebookFriendsList friendlist;
    [SerializeField] InputField inputSearch;
	[SerializeField] TabController tabAll;
	[SerializeField] TabController tabIngame;
	[SerializeField] TabController tabInvitables;
    [SerializeField] Text searchFriendsText;
	[SerializeField] TextMeshProUGUI findingFriendsText;
	[SerializeField] TextMeshProUGUI noFriendsHereText;
	[SerializeField] Image HeartLeft;
	[SerializeField] Image HeartRight;

    public UnityAction<FriendCollectionType> FriendTabCallback { get; set; }
	/// <summary>
	/// The callback is stored on the friend list, which raises it for single toggles and for bulk
	/// check changes.
	/// </summary>
	public UnityAction<List<KeyValuePair<string, bool>>> OnFriendsChecked {
        get {
            return friendlist.OnCellsChecked;
        }
        set {
            friendlist.OnCellsChecked = value;
        }
    }
    public UnityAction<bool> AllFriendsCheckCallback {
        set {
            _allFriendsCheckCallback = value;
        }
    }
    public UnityAction<string> OnSearchInputCallback {
        set {
            if( inputSearch != null ) {
                // Each assignment adds another listener; OnDestroy removes them all.
                inputSearch.onValueChange.AddListener(value);
            }
        }
    }
    private IWindow _window;
    private IActionToggle _allToggle;
    private IActionButton _sendButton;
    private UnityAction<bool> _allFriendsCheckCallback;

    protected override void Awake()
    {
		base.Awake();
		// Tabs and hearts start hidden until SetDisplayedCollections is called with a nonzero
		// mask.
		SetDisplayedCollections(0);        
    }

    protected override void Start()
    {
        base.Start();
		tabAll.Listener = new UnityAction(() => OnTabButtonClick(tabAll));
		tabIngame.Listener = new UnityAction(() => OnTabButtonClick(tabIngame));
		tabInvitables.Listener = new UnityAction(() => OnTabButtonClick(tabInvitables));
		// The tabs and the select-all toggle report back only through these listeners, which
		// OnDestroy clears.
		_allToggle.Listener = OnAllToggleClick;
		tabAll.Text = Localize.Text("multiFriendSelector_tab_allFriends");
		tabIngame.Text = Localize.Text("multiFriendSelector_tab_gameFriends");
		tabInvitables.Text = Localize.Text("multiFriendSelector_inviteFriends_title");
		searchFriendsText.text = Localize.Text("multiFriendSelector_search_desc");
		findingFriendsText.text = Localize.Text("multiFriendSelector_askForLife_waitForFriends");
		noFriendsHereText.text = Localize.Text("multiFriendSelector_askForLife_noFriends");
    }

    protected override void OnDestroy() {        
        base.OnDestroy();
        tabAll.Listener = null;
        tabIngame.Listener = null;
        tabInvitables.Listener = null;
        _allToggle.Listener = null;
        inputSearch.onValueChange.RemoveAllListeners();
    }

    public void CheckAllFriends(bool check, bool resetBar)
    {
		if ( friendlist != null ) {
			friendlist.CheckAllFriends(check, resetBar);
            // The friend list reports the bulk change to OnFriendsChecked; the toggle and bar are
            // then set for either the full list Count or zero.
            UpdateAllCheck(check? friendlist.Count : 0, resetBar);
		}
	}

	public void CheckAllFriendsIfToggle(bool resetBar)
    {
		if ( friendlist != null ) {
			// This reapplies the toggle's current state to newly loaded friends, and the toggle
			// catches up through the check events this raises.
			friendlist.CheckAllFriends(_allToggle.IsOn, resetBar);
		}
	}

	public void UpdateAllCheck(int selected, bool resetBar) {
		if ( friendlist != null ) {
            // The listener is removed while IsOn is set, so this change is not taken for a player
            // click and does not check every friend again.
            _allToggle.Listener = null;
            _allToggle.Enable = friendlist.Count > 0;
            // An empty list disables the toggle and leaves IsOn as it was. Otherwise the toggle is
            // on only when every friend is selected, for example 5 of 5 but not 4 of 5. Count is
            // the unfiltered total, while the bar counts only the friends currently shown.
            if( friendlist.Count > 0 ) {
                _allToggle.IsOn = selected == friendlist.Count;
            }
            _allToggle.Listener = OnAllToggleClick;
            friendlist.UpdateProgressBar(selected, resetBar);
        }
    }

    public void SetTitleText(string title)
    {
        if (_window != null)
        {
            _window.Title = title;
        }
    }

    public void SetButtonText(string buttonText)
    {
        if (_sendButton != null)
        {
            // The argument is a localization key, not display text.
            _sendButton.Text = Localize.Text(buttonText);
        }
    }

    public void ShowTab(FriendCollectionType type)
    {
        // A value with several flags activates only one tab, preferring All, then Ingame, then
        // Invitables; None changes nothing.
        bool all = (byte)(type & FriendCollectionType.All) == 1;
        bool ingame = (byte)(type & FriendCollectionType.Ingame) == 2;
        bool invitable = (byte)(type & FriendCollectionType.Invitables) == 4;

        if (all)
        {
            tabAll.Active = true;
			tabIngame.Active = false;
			tabInvitables.Active = false;
        }
        else if (ingame)
        {
			tabAll.Active = false;
			tabIngame.Active = true;
			tabInvitables.Active = false;
        }
        else if (invitable)
        {
			tabAll.Active = false;
			tabIngame.Active = false;
			tabInvitables.Active = true;
        }
    }

    public void SetDisplayedCollections(int type)
    {
        // A mask of 0 hides and deactivates all tabs and hides the hearts.
        if (type == 0) 
		{
			tabAll.gameObject.SetActive(false);
			tabIngame.gameObject.SetActive(false);
			tabInvitables.gameObject.SetActive(false);
			tabAll.Active = false;
			tabIngame.Active = false;
			tabInvitables.Active = false;
			SetHeartsOn(false);
			return;
		} 
		// Other masks only show the tabs for their set bits and never hide one; for example, 6
		// shows Ingame and Invitables, and tabs shown by an earlier call stay visible.
		bool all = (type & 1) == 1;
		bool ingame = (type & 2) == 2;
		bool invitable = (type & 4) == 4;
		if (all) {
			tabAll.gameObject.SetActive(true);
		}
		if (ingame) {
			tabIngame.gameObject.SetActive(true);
		}
		if (invitable) {
			tabInvitables.gameObject.SetActive(true);
		}
    }

    public void SetSearchInputEnabled(bool enabled)
    {
        if( inputSearch != null ) {
            inputSearch.enabled = enabled;
            if( !enabled ) {
                // Disabling also empties the field, so search text typed for one collection does
                // not carry over to the next.
                inputSearch.text = string.Empty;
            }
        }
    }

    public void SetNameFilter(string name)
    {
		if ( friendlist != null ) {
			friendlist.SetNameFilter(name);
		}
    }

    public void SetIsLoadingFriends(bool loading) {
        if( friendlist != null ) {
            friendlist.SetIsLoading(loading);
        }
    }

    public void SetFriendCollection(FacebookUserCollection collection) {
        if( friendlist != null ) {
            friendlist.SetFriendCollection(collection);
        }
    }

    public void SetOnConfirmButton(UnityAction action)
    {
        _sendButton.Listener = action;
    }

    public void SetOnCloseButton(UnityAction action)
    {
        _window.CloseButton.Listener = action;
    }

    private void OnTabButtonClick(TabController tab) {
        FriendCollectionType type = FriendCollectionType.None;
        if( tab == tabAll ) {
            type = FriendCollectionType.All;
        } else if( tab == tabIngame ) {
            type = FriendCollectionType.Ingame;
        } else if( tab == tabInvitables ) {
            type = FriendCollectionType.Invitables;
        }  
        // The clicked tab becomes active at once, before the mediator has loaded its collection.
        tabAll.Active = type == FriendCollectionType.All;
        tabIngame.Active = type == FriendCollectionType.Ingame;
        tabInvitables.Active = type == FriendCollectionType.Invitables;      

        if (FriendTabCallback != null)
        {
            // The mediator ignores a type equal to the one already shown.
            FriendTabCallback(type);
        }
    }

    private void OnAllToggleClick(bool value) {
        if(_allFriendsCheckCallback != null) {
            _allFriendsCheckCallback(value);
        }
    }

	public void SetHeartsOn(bool value) {
		if( HeartLeft != null ) {
			HeartLeft.gameObject.SetActive(value);
		}
		if( HeartRight != null ) {
			HeartRight.gameObject.SetActive(value);
		}
	}

	public void SetProgressBarLoca(string loca) {
		// This is the key of the progress text; the list fills in the selected and shown counts.
		friendlist.ProgressBarLocalizationTextId = loca;		
	}

	#region IWindowListener implementation

    public void OnAttachToWindow(IWindow window)
    {
        _window = window;
        _allToggle = _window.GetAction<IActionToggle>("SelectAll");
        _sendButton = _window.GetAction<IActionButton>("Send");
        _allToggle.Text = Localize.Text("multiFriendSelector_selection_allFriends");
        // "Send" starts with the send-life text, which SetButtonText replaces for other modes.
        _sendButton.Text = Localize.Text("multiFriendSelector_sendLife_button");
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

	#endregion
}
