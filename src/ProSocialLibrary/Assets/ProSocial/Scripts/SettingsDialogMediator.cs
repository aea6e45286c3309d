/*
 * Drives the settings dialog. It wires the view's four button events to handlers and derives music
 * and sound on/off from the current volumes. It keeps the three toggle icons in step with that
 * state and with the social connection. The music and sound toggles flip a local flag, write full
 * or zero volume back to the sound system and refresh the icon. The social state is tracked both
 * by the Connected event and by a half-second polling coroutine, and both paths end in
 * UpdateFacebookIcon. OnRemove undoes every subscription made in OnRegister and stops the
 * coroutine.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using com.elroria.cyleNor;
using Com.ElroRia.CasualUI;
using Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands;

public class SettingsDialogMediator : Mediator
{
	/// <summary>
	/// Local mirrors of the audio state; the icons are drawn from these flags, not read back from
	/// the sound system.
	/// </summary>
	private bool musicOn;
	private bool soundOn;

	private Coroutine _updateRoutine;

	[Inject]
	public SettingsDialogView View { get; set; }

	[Inject]
	public SoundEntitySystem SoundEntitySystem { get; set; }

	[Inject]
	public IResourcesService ResourcesService { get; set; }

	[Inject]
	public SocialManager SocialManager { get; set; }

	[Inject]
	public INetworkHandler NetworkHandler { get; set; }

	[Inject]
	public DisconnectFacebookRequestSignal DisconnectFacebookRequestSignal { get; set; }

	public override void OnRegister()
	{
		View.muteMusic += OnMuteMusic;
		View.muteSound += OnMuteSound;
		View.connectFacebook += OnConnectFacebook;
		View.closeApp += OnCloseApp;

		// A volume counts as on only above 0.1, so a stored 0.05 shows as off, and the next toggle
		// raises it to 1.
		musicOn = SoundEntitySystem.MusicVolume > 0.1f;
		soundOn = SoundEntitySystem.SoundVolume > 0.1f;

		UpdateMusicIcon();
		UpdateSoundIcon();
		UpdateFacebookIcon();
		
		SocialManager.Connected += OnSocialChange;

		View.SetTitle(Localize.Text("dialog_settings_title"));
		View.SetVersion("v" + Application.version);

		// The handle is kept so OnRemove can stop this endless loop when the mediator goes away.
		_updateRoutine = StartCoroutine(UpdateIconRoutine());

		if (GameStatesManager.GetInstance().currentState == GameStates.Board)
		{
		    View.SetCloseButton(true);
		} else
		{
             View.SetCloseButton(true);		    
		}
	}

	public override void OnRemove()
	{
		View.muteMusic -= OnMuteMusic;
		View.muteSound -= OnMuteSound;
		View.connectFacebook -= OnConnectFacebook;
		View.closeApp -= OnCloseApp;

		SocialManager.Connected -= OnSocialChange;

		if(_updateRoutine != null)
		    StopCoroutine(_updateRoutine);
	}

	private void UpdateMusicIcon()
	{
		if (musicOn)
		{
			var icon = ResourcesService.Get<Sprite>("UI/Icons/icon_music_on");
			if (icon)
				View.SetToggleMusicIcon(icon);
		}
		else
		{
			var icon = ResourcesService.Get<Sprite>("UI/Icons/icon_music_off");
			if (icon)
				View.SetToggleMusicIcon(icon);
		}
	}
	private void UpdateSoundIcon()
	{
		if (soundOn)
		{
			var icon = ResourcesService.Get<Sprite>("UI/Icons/icon_sound_on");
			if (icon)
				View.SetToggleSoundIcon(icon);
		}
		else
		{
			var icon = ResourcesService.Get<Sprite>("UI/Icons/icon_sound_off");
			if (icon)
				View.SetToggleSoundIcon(icon);
		}
	}

	private void UpdateFacebookIcon()
	{
		if (SocialManager.IsConnected())
		{
			var icon = ResourcesService.Get<Sprite>("UI/Icons/icon_facebook_on");
			if (icon)
				View.SetToggleFacebookIcon(icon);

		}
		else
		{
			var icon = ResourcesService.Get<Sprite>("UI/Icons/icon_facebook_off");
			if (icon)
				View.SetToggleFacebookIcon(icon);

		}

	}

	public void OnMuteMusic()
	{
		musicOn = !musicOn;
		// Toggling writes exactly 1 or 0, so any in-between volume is replaced on the first press.
		SoundEntitySystem.MusicVolume =  musicOn ? 1f : 0f;
        UpdateMusicIcon();
	}

	public void OnMuteSound()
	{
		soundOn = !soundOn;
		SoundEntitySystem.SoundVolume = soundOn ? 1f : 0f;
        UpdateSoundIcon();
	}

	public void OnSocialChange(string id)
	{
	    UpdateFacebookIcon();

	}

    private System.Collections.IEnumerator UpdateIconRoutine()
    {
        // Remembers the last seen state so the icon is refreshed only when IsConnected changes,
        // not every half second; the wait object is created once and reused on every pass.
        bool wasConnected = SocialManager.IsConnected();
        WaitForSeconds wfs = new WaitForSeconds(0.5f);

        while (true)
        {
            if (wasConnected != SocialManager.IsConnected())
            {
                wasConnected = SocialManager.IsConnected();
                UpdateFacebookIcon();
            }
            yield return wfs;
        }
    }

    public void OnConnectFacebook()
    {
        // When already connected, the button acts as disconnect: it dispatches the request, closes
        // this window and pops game states until Root is current.
        if (SocialManager.IsConnected())
        {
            DisconnectFacebookRequestSignal.Dispatch();
            View.CloseWindow();

            while (GameStatesManager.GetInstance().currentState != GameStates.Root)
            {
                GameStatesManager.GetInstance().Pop();
            }
        }
        else
        {
            // Without a network connection it queues the connection-lost dialog instead of trying
            // to connect.
            if (!NetworkHandler.IsConnected)
            {
                CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("ConnectionLostDialog", new GenericUIPropertiesVO(), enqueue: true), true);
                return;
            }

            SocialManager.Connect();
        }
    }

    public void OnCloseApp()
    {
        // On the board the close button leaves for the saga map; elsewhere it opens the close-app
        // dialog. The settings window closes in both cases.
        if(GameStatesManager.GetInstance().currentState == GameStates.Board)
        {
            GameStatesManager.GetInstance().ReplaceWith(GameStates.SagaMap);
        }
        else
        {
            OpenDialogVO dialog = new OpenDialogVO("CloseAppDialog",new UIWindowPropertyVO(), true);
            CasualUIManager.Instance.CreateWindowFromDescriptor(dialog, true);
        }

        View.CloseWindow();
    }
}
