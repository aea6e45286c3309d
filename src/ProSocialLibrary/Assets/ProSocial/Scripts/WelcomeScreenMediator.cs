/*
 * Handles the welcome screen's connect and play buttons. Connect toggles the social login: it
 * disconnects when connected, queues a connection-lost dialog when offline, and otherwise
 * dispatches the login signal. When SocialManager reports a connection, the success signal fires
 * and FacebookIncentivize.AwardReward is handed OnPlay as its callback.
 */
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands;
using System;

public class WelcomeScreenMediator : Mediator
{
   

    [Inject]
    public WelcomeScreenView View { get; set; }

    [Inject]
    public SocialManager SocialManager { get; set; }

    [Inject]
    public LoginWithSocialFeatureSignal LoginWithSocialFeatureSignal { get; set; }

    [Inject]
    public FacebookConnectDialogSuccessSignal FacebookConnectDialogSuccessSignal { get; set; }
    
    [Inject]
    public INetworkHandler NetworkHandler { get; set; }

    [Inject]
    public IPlayerDataModel PlayerDataModel { get; set; }

    [Inject]
    public ILevelDataModel LevelDataModel { get; set; }

    [Inject]
    public IEpisodesModel EpisodesModel { get; set; }

    [Inject]
    public LoadLevelSignal LoadLevelSignal { get; set; }

    [Inject]
    public FacebookIncentivize FacebookIncentivize { get; set; }

    [Inject]
    public DisconnectFacebookRequestSignal DisconnectFacebookRequestSignal { get; set; }

    public override void OnRegister()
    {
        View.connect += OnConnect;
        View.play += OnPlay;

        SocialManager.Connected += SocialManager_Connected;
        
        // The button label is set here from the current state; after that, OnConnect changes it
        // only on disconnect.
        View.SetConnectButton(SocialManager.IsConnected());
    }

    private void SocialManager_Connected(string facebookId)
    {
        FacebookConnectDialogSuccessSignal.Dispatch();
        FacebookIncentivize.AwardReward(OnPlay);
    }

    public override void OnRemove()
    {
        View.connect -= OnConnect;
        View.play -= OnPlay;
        SocialManager.Connected -= SocialManager_Connected;
    }

    public void OnConnect()
    {
  
        if (SocialManager.IsConnected())
        {
            DisconnectFacebookRequestSignal.Dispatch();
            View.SetConnectButton(false);
        }
        else
        {
            if (!NetworkHandler.IsConnected)
            {
                CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("ConnectionLostDialog", new GenericUIPropertiesVO(), enqueue: true), true);
                return;
            }

            LoginWithSocialFeatureSignal.Dispatch();
        }
    }

    public void OnPlay()
    {
        // Players past level 1 go to the saga map. A player at level 1 or below is sent straight
        // into the first level by ordinal, loaded as Name_vVersion.
        if (PlayerDataModel.GetCurrentLevel() > 1)
        {
            GameStatesManager.GetInstance().Push(GameStates.SagaMap);
        }
        else
        {
            LevelDataModel.SelectLevel(EpisodesModel.GetLevelByOrdinal(1));
            LoadLevelSignal.Dispatch(LevelDataModel.SelectedLevel.Name + "_v" + LevelDataModel.SelectedLevel.Version, LevelDataModel.SelectedLevel.Id);
        }

        // The welcome window closes after either route.
        View.CloseWindow();
    }
}
