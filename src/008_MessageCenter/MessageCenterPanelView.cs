/*
 * Drives the message-center overlay, which exists as a portrait copy and a landscape copy; every
 * setter and method writes the same state to both so they stay in step whichever layout is
 * showing. Data comes in through write-only setters and methods: message list, unread count,
 * connection flags and status text. Button presses go out as parameterless Signals dispatched from
 * the public On...Clicked callbacks. ShowPanel and HidePanel fade the panel through the "Faded"
 * animator flag and switch the blocker's raycast blocking, while the tab methods choose which tab
 * is active and drawn on top. Start must run before the badge, panel or tab methods, because it
 * caches the components they use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using GAPIView = strange.extensions.mediation.impl.View;

public class MessageCenterPanelView : GAPIView, IMessageCenterPanelView
{
    /// <summary>
    /// Each signal carries no arguments; listeners only learn that the matching button was pressed.
    /// </summary>
    private readonly Signal _messageCenterClickedSignal = new Signal();
    private readonly Signal _friendsClickedSignal = new Signal();
    private readonly Signal _settingsClickedSignal = new Signal();
    private readonly Signal _blockerClickedSignal = new Signal();
    private readonly Signal _acceptAllButtonClickedSignal = new Signal();
    private readonly Signal _connectButtonClickedSignal = new Signal();

    /// <summary>
    /// Set in Awake, so Instance points at the most recently awakened panel and is null until one
    /// has awakened.
    /// </summary>
    private static MessageCenterPanelView _instance;

    public GameObject blocker;
    public Animator animatorPortrait;
    public Animator animatorLandscape;
    public MessageCenterList DataListPortrait;
    public MessageCenterList DataListLandscape;
    public GameObject NotificationCountPortrait;
    public GameObject NotificationCountLandscape;
    public Button AcceptAllLandscape;
    public Button AcceptAllPortrait;
    public GameObject OnlinePanelLandscape;
    public GameObject OfflinePanelLandscape;
    public GameObject OfflinePanelLandscapeFacebookButton;
    public GameObject OnlinePanelPortrait;
    public GameObject OfflinePanelPortrait;
    public GameObject OfflinePanelPortraitFacebookButton;
    public TextMeshProUGUI LabelStatusLandscape;
    public TextMeshProUGUI LabelStatusPortrait;
    public MessageCenterTab TabMessageCenterLandscape;
    public MessageCenterTab TabMessageCenterPortrait;

    /// <summary>
    /// Cached from the blocker object in Start; ShowPanel and HidePanel depend on them.
    /// </summary>
    private CanvasGroup _blockerCanvasGroup;
    private Animator _blockerAnimator;
    private TextMeshProUGUI NotificationCountPortraitText;
    private TextMeshProUGUI NotificationCountLandscapeText;

    /// <summary>
    /// Static, so Opened is shared by all instances and reflects the last ShowPanel or HidePanel
    /// call on any of them.
    /// </summary>
    private static bool _opened = false;
    public static bool Opened { get { return _opened; } }

    public static MessageCenterPanelView Instance { get { return _instance; } }
    public Signal MessageCenterClickedSignal { get { return _messageCenterClickedSignal; } }
    public Signal FriendsClickedSignal { get { return _friendsClickedSignal; } }
    public Signal SettingsClickedSignal { get { return _settingsClickedSignal; } }
    public Signal BlockerClickedSignal { get { return _blockerClickedSignal; } }
    public Signal AcceptAllButtonClickedSignal { get { return _acceptAllButtonClickedSignal; } }
    public Signal ConnectClickedSignal { get { return _connectButtonClickedSignal; } }

    /// <summary>
    /// Rebuilds both lists from the given messages, keeping at most seven of each message type in
    /// their original order. For example, ten messages of type A followed by two of type B yield
    /// the first seven A and both B, nine models in all.
    /// </summary>
    public List<MessageVO> Messages
    {
        set
        {
            List<object> models = new List<object>();
            Dictionary<PuzzlerMessageType, int> messageCount = new Dictionary<PuzzlerMessageType, int>();

            foreach (var msg in value)
            {
                PuzzlerMessageType messageType = msg.Message.Id.Type;
                int count = 0;
                
                if (messageCount.ContainsKey(messageType))
                {
                    // Pre-increment stores the new count back into the dictionary and uses that
                    // same value for the cap check below.
                    count = ++messageCount[messageType];
                }
                else
                {
                    count = 1;
                    messageCount.Add(messageType, count);
                }

                if (count <= 7)
                {
                    models.Add(msg);
                }
            }

            // Either list may be unassigned and is then skipped, while the Accept All buttons
            // below are updated regardless.
            if (DataListPortrait != null)
            {
                DataListPortrait.SetDataModels(models);
            }

            if (DataListLandscape != null)
            {
                DataListLandscape.SetDataModels(models);
            }

            // Accept All is clickable only when at least one message survives the per-type cap.
            AcceptAllLandscape.interactable = models.Count > 0;
            AcceptAllPortrait.interactable = models.Count > 0;
        }
    }

    /// <summary>
    /// Badges appear only when the count is positive and Facebook is connected. The text is
    /// refreshed whenever Facebook is connected, so a zero count writes "0" into a hidden badge.
    /// Needs Start to have cached the text components first.
    /// </summary>
    public void UpdateUnreadMessagesCount(int value, bool isFbConnected)
    {
        NotificationCountPortrait.SetActive(value > 0 && isFbConnected);
        NotificationCountLandscape.SetActive(value > 0 && isFbConnected);

        if (isFbConnected)
        {
            NotificationCountPortraitText.text = value.ToString();
            NotificationCountLandscapeText.text = value.ToString();
        }
    }

    /// <summary>
    /// True shows the online panels; false shows the offline panels together with their Facebook
    /// buttons.
    /// </summary>
    public bool IsFacebookConnected
    {
        set
        {
            OnlinePanelLandscape.SetActive(value);
            OnlinePanelPortrait.SetActive(value);

            OfflinePanelLandscape.SetActive(!value);
            OfflinePanelPortrait.SetActive(!value);
            OfflinePanelPortraitFacebookButton.SetActive(!value);
            OfflinePanelLandscapeFacebookButton.SetActive(!value);
        }
    }

    /// <summary>
    /// Unlike IsFacebookConnected, true shows the offline panels but hides their Facebook buttons,
    /// so the offline state offers no connect button.
    /// </summary>
    public bool IsOffline
    {
        set
        {
            OnlinePanelLandscape.SetActive(!value);
            OnlinePanelPortrait.SetActive(!value);

            OfflinePanelLandscape.SetActive(value);
            OfflinePanelPortrait.SetActive(value);
            OfflinePanelPortraitFacebookButton.SetActive(!value);
            OfflinePanelLandscapeFacebookButton.SetActive(!value);
        }
    }

    /// <summary>
    /// Null or empty hides both status labels and leaves their old text in place; any other value
    /// shows them with that text.
    /// </summary>
    public string StatusText
    {
        set
        {
            bool display = !string.IsNullOrEmpty(value);
            LabelStatusLandscape.gameObject.SetActive(display);
            LabelStatusPortrait.gameObject.SetActive(display);

            if (display)
            {
                LabelStatusLandscape.text = value;
                LabelStatusPortrait.text = value;
            }
        }
    }   

    /// <summary>
    /// Registers this view as the static Instance before its own Start runs.
    /// </summary>
    protected override void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Caches the blocker and badge components, then starts both badges hidden and both tabs
    /// inactive.
    /// </summary>
    protected override void Start()
    {
        base.Start();

        _blockerCanvasGroup = blocker.GetComponent<CanvasGroup>();
        _blockerAnimator = blocker.GetComponent<Animator>();
        NotificationCountPortraitText = NotificationCountPortrait.GetComponentInChildren<TextMeshProUGUI>();
        NotificationCountLandscapeText = NotificationCountLandscape.GetComponentInChildren<TextMeshProUGUI>();

        NotificationCountPortrait.SetActive(false);
        NotificationCountLandscape.SetActive(false);

        TabMessageCenterLandscape.Active = false;
        TabMessageCenterPortrait.Active = false;
    }

    /// <summary>
    /// Reverses ShowPanel: the blocker stops catching clicks and the animators fade out. The tabs
    /// are reset only after 0.2 seconds, so their content stays visible while the fade plays.
    /// </summary>
    public void HidePanel()
    {
        _opened = false;
        _blockerCanvasGroup.blocksRaycasts = false;

        _blockerAnimator.SetBool("Faded", false);
        animatorPortrait.SetBool("Faded", false);
        animatorLandscape.SetBool("Faded", false);

        StartCoroutine(WaitForAnimation());
    }

    /// <summary>
    /// Runs as a coroutine on this object, so deactivating it within the 0.2 seconds stops the wait
    /// and ResetTabs never runs.
    /// </summary>
    IEnumerator WaitForAnimation()
    {
        yield return new WaitForSeconds(.2f);

        ResetTabs();
    }

    /// <summary>
    /// SetAsLastSibling moves each tab to the end of its parent's children, which draws it above
    /// its siblings in the UI.
    /// </summary>
    void ResetTabs()
    {
        TabMessageCenterLandscape.Active = false;
        TabMessageCenterLandscape.transform.SetAsLastSibling();

        TabMessageCenterPortrait.Active = false;
        TabMessageCenterPortrait.transform.SetAsLastSibling();
    }

    /// <summary>
    /// Leaves the tab state untouched, so whichever tab was chosen before the call is the one that
    /// appears.
    /// </summary>
    public void ShowPanel()
    {
        _opened = true;
        _blockerCanvasGroup.blocksRaycasts = true;

        _blockerAnimator.SetBool("Faded", true);
        animatorPortrait.SetBool("Faded", true);
        animatorLandscape.SetBool("Faded", true);
    }

    /// <summary>
    /// Activates both message tabs and raises them above their siblings; showing the panel is left
    /// to the caller.
    /// </summary>
    public void OpenMessageCenter()
    {
        TabMessageCenterLandscape.Active = true;
        TabMessageCenterLandscape.transform.SetAsLastSibling();

        TabMessageCenterPortrait.Active = true;
        TabMessageCenterPortrait.transform.SetAsLastSibling();
    }

    /// <summary>
    /// Only reorders the message tabs; their active state stays as it was.
    /// </summary>
    public void OpenFriends()
    {
        TabMessageCenterLandscape.transform.SetAsLastSibling();
        TabMessageCenterPortrait.transform.SetAsLastSibling();
    }

    /// <summary>
    /// Unlike the other tab methods, this one also shows the panel itself.
    /// </summary>
    public void OpenSettings()
    {
        TabMessageCenterLandscape.Active = false;
        TabMessageCenterLandscape.transform.SetAsLastSibling();

        TabMessageCenterPortrait.Active = false;
        TabMessageCenterPortrait.transform.SetAsLastSibling();

        ShowPanel();
    }

    //
    // CALLBACKS
    //

    public void OnMessageCenterClicked()
    {
        // These callbacks are public so UI button events can call them; each one only dispatches
        // its signal.
        _messageCenterClickedSignal.Dispatch();
    }

    public void OnFriendsClicked()
    {
        _friendsClickedSignal.Dispatch();
    }

    public void OnSettingsClicked()
    {
        _settingsClickedSignal.Dispatch();
    }

    public void OnBlockerClicked()
    {
        _blockerClickedSignal.Dispatch();
    }

    public void OnConnectClicked()
    {
        _connectButtonClickedSignal.Dispatch();
    }

    public void OnAcceptAllClicked()
    {
        _acceptAllButtonClickedSignal.Dispatch();
    }
}
