/*
 * Keeps the lives dialog in step with the player's lives and handles its three buttons. Updates
 * arrive from UpdatedLifeSignal, which carries the seconds until the next life, and from
 * GameStateModelUpdatedSignal. Both paths choose between the unlimited and regular layouts based
 * on PlayerDataModel.infiniteLives. Buying sends a BUY_LIVES request after connection and currency
 * checks, and a success response refills lives to the maximum and closes the dialog. Asking opens
 * a Facebook friend selector, or the connection-lost or Facebook-connect dialog when a check
 * fails.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.com.elroria.Game.States.Signals;
using Com.ElroRia.CasualUI;
using Facebook.Unity;
using Pz.Protobuf.Raw.Client.Puzzlergame;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;

public class GetLivesDialogMediator : Mediator
{
    [Inject]
    public GetLivesDialog View
    {
        get;
        set;
    }

    [Inject]
    public OpenDialogSignal OpenDialogSignal
    {
        get;
        set;
    }

    [Inject]
    public CloseDialogSignal CloseDialogSignal
    {
        get;
        set;
    }

    [Inject]
    public GameStateModelUpdatedSignal GameStateModelUpdatedSignal
    {
        get;
        set;
    }

    [Inject]
    public FBAskForLifeRequestSignal FbAskForLifeRequestSignal
    {
        get;
        set;
    }
    [Inject]
    public ConnectFacebookSuccessSignal ConnectFacebookSuccessSignal
    {
        get;
        set;
    }

    [Inject]
    public IGameModeModel GameModeModel
    {
        get;
        set;
    }
    [Inject]
    public PlaySoundEffectSignal PlaySoundEffectSignal
    {
        get; 
        set;
    }

    [Inject]
    public IPlayerDataModel PlayerDataModel
    {
        get;
        set;
    }

    [Inject]
    public INetworkHandler NetworkHandler
    {
        get;
        set;
    }

    [Inject]
    public FBInviteFriendRequestSignal FBInviteFriendRequestSignal
    {
        get;
        set;
    }

    [Inject]
    public UpdatedLifeSignal UpdatedLifeSignal
    {
        get;
        set;
    }

    [Inject]
    public BuyHardCurrencySignal BuyHardCurrencySignal
    {
        get;
        set;
    }

    [Inject]
    public BuyLivesResponseSignal BuyLivesResponseSignal
    {
        get;
        set;
    }

    [Inject]
    public ShopItemsModel ShopItemsModel
    {
        get;
        set;
    }

    /// <summary>
    /// True while the unlimited layout is shown, so DisableUnlimitedLives is only called on the
    /// change back to regular lives.
    /// </summary>
    private bool _unlimitedLivesActive = false;

    public override void OnRegister()
    {
        BuyLivesResponseSignal.AddListener(OnGetResponseFromTheServer);
        UpdatedLifeSignal.AddListener(tickLives);
        GameStateModelUpdatedSignal.AddListener(OnGameStateUpdated);
        View.CloseButtonClickedSignal.AddListener(OnClose);
        View.BuyLivesButtonClickedSignal.AddListener(OnBuyLives);
        View.AskForLivesButtonClickedSignal.AddListener(OnAskFriends);
        // Runs one tick immediately so the timer and counts show before the first
        // UpdatedLifeSignal. It uses the time until lastLife plus livesCooldown.
        tickLives(TimeStampUtil.GetSecondsTill((int)PlayerDataModel.lastLife + PlayerDataModel.livesCooldown));
        View.AskButtonText = Localize.Text("dialog_getMoreLives_buttonAsk");
    }


    private void OnGameStateUpdated(GameStateModelUpdateEnum gameStateModelUpdateEnum)
    {
        UpdateView();
    }


  
    /// <summary>
    /// Unlike tickLives, this leaves the timer text untouched; it only switches layouts and
    /// refreshes the regular fields.
    /// </summary>
    private void UpdateView(int i = 0)
    {
        if (PlayerDataModel.infiniteLives)
        {
            _unlimitedLivesActive = true;
            View.EnableUnlimitedLives();
        }
        else
        {
            if (_unlimitedLivesActive)
            {
                _unlimitedLivesActive = false;
                View.DisableUnlimitedLives();
            }

            UpdateRegularView();
        }
    }

    /// <summary>
    /// Refreshes the count, buy state, cost and title. The title switches to out-of-lives only at
    /// exactly zero lives. Resetting the timer label and hiding the infinity icon undo the
    /// unlimited layout.
    /// </summary>
    private void UpdateRegularView()
    {
        View.CurrentLives(PlayerDataModel.lives);
        View.SetBuyingEnabled(IsBuyingEnabled());
        View.CostOfRefill(PuzzlerGameConstants.BUY_LIVES_COST);
        View.SetLivesTitle(PlayerDataModel.lives == 0);
        View.TimeMessageText.text = Localize.Text("dialog_getMoreLives_timer");
        View.InfiniteIcon.SetActive(false);
    }

    /// <summary>
    /// cooldown is in seconds and is split for the localized text; for example, 125 gives minutes 2
    /// and seconds 5. At or above maxLives, the full label is shown instead. In the regular branch,
    /// the count label comes back through CurrentLives and UpdateRegularView hides the icon.
    /// </summary>
    private void tickLives(int cooldown)
    {
        if (PlayerDataModel.infiniteLives)
        {
            _unlimitedLivesActive = true;
            View.EnableUnlimitedLives();
        }
        else
        {
            if (PlayerDataModel.lives < PlayerDataModel.maxLives)
            {
                View.SetTime(Localize.Text("generic_time_t2_m", new Hashtable
                {
                    {"minutes", cooldown / 60},
                    {"seconds", cooldown % 60}
                }));
            }
            else
            {
                View.SetTime(Localize.Text("lifes_HUD_full"));
            }

            UpdateRegularView();
        }
    }

    /// <summary>
    /// Buying is offered while lives are below PuzzlerGameConstants.MAX_LIVES, the same value a
    /// successful purchase refills to.
    /// </summary>
    private bool IsBuyingEnabled()
    {
        return PlayerDataModel.lives < PuzzlerGameConstants.MAX_LIVES;
    }

    /// <summary>
    /// Mirrors the AddListener calls in OnRegister so no signal calls into this mediator after it
    /// is removed.
    /// </summary>
    public override void OnRemove()
    {
        UpdatedLifeSignal.RemoveListener(tickLives);
        View.CloseButtonClickedSignal.RemoveListener(OnClose);
        View.BuyLivesButtonClickedSignal.RemoveListener(OnBuyLives);
        View.AskForLivesButtonClickedSignal.RemoveListener(OnAskFriends);
        GameStateModelUpdatedSignal.RemoveListener(OnGameStateUpdated);
        BuyLivesResponseSignal.RemoveListener(OnGetResponseFromTheServer);

    }

    /// <summary>
    /// The tick listener is dropped right away so no further ticks update the view while the close
    /// is in progress.
    /// </summary>
    private void OnClose()
    {
        UpdatedLifeSignal.RemoveListener(tickLives);
        CloseDialogSignal.Dispatch(new CloseDialogVO(UIDescriptorId.GetLivesDialog));
    }

    /// <summary>
    /// Checks run in order. No connection opens the connection-lost dialog, too little hard
    /// currency dispatches BuyHardCurrencySignal, and only then is BUY_LIVES sent with no payload.
    /// The dialog stays open until OnGetResponseFromTheServer sees success.
    /// </summary>
    private void OnBuyLives()
    {
        if (!NetworkHandler.IsConnected)
        {
            CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO(UIDescriptorId.ConnectionLostDialog, new GenericUIPropertiesVO(), true), true);            
        }
        else
        {
            if (PlayerDataModel.hardcurrency < PuzzlerGameConstants.BUY_LIVES_COST)
            {
                BuyHardCurrencySignal.Dispatch();
            }
            else
            {
                NetworkHandler.Request(Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands.GameCommands.BUY_LIVES, null);
            }
        }
    }

    /// <summary>
    /// Uses the same connection check as buying, then checks the Facebook login. If the player is
    /// not logged in, the Facebook-connect dialog opens with generic properties, so it neither
    /// attempts automatically nor hides success.
    /// </summary>
    private void OnAskFriends()
    {
        if (!NetworkHandler.IsConnected)
        {
            CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO(UIDescriptorId.ConnectionLostDialog, new GenericUIPropertiesVO(),true), true);                        
        }
        else
        {
            if (!FB.IsLoggedIn)
            {
                 CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO(UIDescriptorId.FacebookConnectionDialog, new GenericUIPropertiesVO(), true), true);                
            }
            else
            {
                if (FB.IsLoggedIn)
                {
                    
                    FacebookFriendsDialogVO properties = new FacebookFriendsDialogVO();
                    // Runs when the selector reports a selection; an empty selection sends no
                    // request.
                    properties.OnUsersSelected = delegate(List<string> selected)
                    {
                        if (selected.Count > 0)
                        {
                            FbAskForLifeRequestSignal.Dispatch(selected);
                        }
                    };
                    properties.DisplayedCollections = 3;
                    properties.Title = Localize.Text("multiFriendSelector_askForLife_title");
                    properties.Description = Localize.Text(LocalizationLines.MultiFriendSelector.AskForLife.DESC);
                        properties.ProgressBarLoca = "";
                    properties.ShowHearts = true;
                    properties.SelectionResult = FacebookFriendsDialogVO.SelectionResultEnum.REQUEST_LIVES;
                    CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO(UIDescriptorId.FacebookFriendsDialog, properties,true), true);                    
                    // The lives dialog closes right after opening the selector. The callback above
                    // keeps using this mediator's injected signal.
                    OnClose();
                }
                else if (GameModeModel.GameMode == EGameMode.Offline)
                {
                    OpenDialogSignal.Dispatch(new OpenDialogVO(UIDescriptorId.ConnectionLostDialog, new GenericUIPropertiesVO(), true));
                    OnClose();
                }
                else
                {
                    ConnectFacebookSuccessSignal.AddOnce(OnAskFriends);
                    OpenDialogSignal.Dispatch(
                        new OpenDialogVO(UIDescriptorId.FacebookConnectionDialog, new GenericUIPropertiesVO(), true)
                    );
                }
            }
        }
    }

    
    private void OpenHardCurrencyShop()
    {       
        OnClose();
    }

    /// <summary>
    /// Status is matched as a string. On "success", lives are set to MAX_LIVES locally and the
    /// dialog closes; any other status leaves it open.
    /// </summary>
    private void OnGetResponseFromTheServer(BuyLivesResponseVo buyLivesResponseVo)
    {
        switch (buyLivesResponseVo.Status)
        {
            
            case "success":
                PlayerDataModel.lives = PuzzlerGameConstants.MAX_LIVES;
                OnClose();

                break;
            case "failure":
                break;
        }
    }

    
    IEnumerator FailedTransaction()
    {

        OpenDialogVO dialog = new OpenDialogVO(UIDescriptorId.PurchaseDialog, new UIWindowPropertyVO(), true);
        GameObject instance = CasualUIManager.Instance.CreateWindowFromDescriptor(dialog, true);
        yield return 0;

        PurchaseDialogMediator errorViewMediator = instance.GetComponentInChildren<PurchaseDialogMediator>();        
        string msg = Localize.Text("dialog_purchaseFail_desc");
        errorViewMediator.ShowPurchaseMessage(false, msg, ShopItemsModel.GetItem("life").Image);
    }


    IEnumerator SuccessfulTransaction()
    {
        OpenDialogVO dialog = new OpenDialogVO(UIDescriptorId.PurchaseDialog, new UIWindowPropertyVO(), true);
        GameObject instance = CasualUIManager.Instance.CreateWindowFromDescriptor(dialog, true);
        yield return 0;

        PurchaseDialogMediator successViewMediator = instance.GetComponentInChildren<PurchaseDialogMediator>();
        string msg = Localize.Text("dialog_purchaseSuccess_desc");
        successViewMediator.ShowPurchaseMessage(true, msg, ShopItemsModel.GetItem("life").Image);
    }
     
}
