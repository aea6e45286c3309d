/*
 * Plays music and sound effects through one fixed clip player for each mixer channel, and uses
 * pooled prefab instances whenever that player is already busy. Clips come from
 * Resources/Audio/Sounds keyed by clip name, and each clip also needs a BalancingAudioModel entry
 * that gives its channel, volume, looping, duration and instance cap. InitAudioSystem must run
 * before anything else, because it supplies the mixer and players and then loads the clips and
 * saved volumes. Instance caps rely on a count for each id plus a time-to-live list that Update
 * drains, and music sources are tracked so StopMusic can halt them and an end callback can start
 * the queued next track.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Audio;
using Com.ElroRia.CasualUI;
using com.elroria.cyleNor;

public class SoundEntitySystem : IUISoundSystem, IUpdatable
{
    private GameObjectPool _soundEntityPool;

    private GameObject _audioCollection;
    private int _pieceCount;
    /// <summary>
    /// Live playbacks for each balancing id; when the last one expires the id is removed rather
    /// than kept at zero.
    /// </summary>
    private Dictionary<string, int> _audioInstanceCount;
    /// <summary>
    /// Filled once in Initialize, and every play path tests or indexes it by sound id, so an id
    /// must equal its clip asset name.
    /// </summary>
    private readonly Dictionary<string, AudioClip> _audioClipMap = new Dictionary<string, AudioClip>();
    private AudioMixer _puzzlerAudioMixer;
    private AudioClipComponent _notificationClipPlayer;
    private AudioClipComponent _uiClipPlayer;
    private AudioClipComponent _musicClipPlayer;
    private AudioClipComponent _gfxClipPlayer;
    private AudioClipComponent _creatureFxClipPlayer;
    private bool _sorted = true;
    private List<AudioInstanceTTL> _audioInstanceTtl = new List<AudioInstanceTTL>();
    /// <summary>
    /// Music sources currently playing; StopMusic uses it and OnMusicEndsPlaying removes entries
    /// from it.
    /// </summary>
    private readonly List<AudioClipComponent> _audioSourcesList = new List<AudioClipComponent>();
    private Transform _soundPoolContainer;
    /// <summary>
    /// Single queued track: a later PlayNextMusic overwrites an earlier request, and it is cleared
    /// once played.
    /// </summary>
    private BalancingAudioItemVo _nextMusic;
    private bool _nextMusicIsOneShoot;
    private bool _musicIsLooping;

    public SoundEntitySystem()
    {
    }

    [Inject]
    public IResourcesService ResourcesService { get; set; }

    [Inject]
    public BalancingAudioModel BalancingAudioModel { get; set; }

    public float SoundVolume
    {
        // The getter reads only the creature channel, which matches the other two as long as they
        // are changed only through this setter.
        get { return GetVolume("CreatureFxVolume"); }
        set
        {
            SetVolume("CreatureFxVolume", value);
            SetVolume("UIVolume", value);
            SetVolume("GamePlayFxVolume", value);
            // Because LoadVolumeFromPreferences goes through this setter, loading also writes the
            // same value back and saves.
            PlayerPrefs.SetFloat("soundVolume", value);
            PlayerPrefs.Save();
        }
    }

    public float MusicVolume
    {
        get { return GetVolume("MusicVolume"); }
        set
        {
            SetVolume("MusicVolume", value);
            PlayerPrefs.SetFloat("musicVolume", value);
            PlayerPrefs.Save();
        }
    }

    public string SoundDialogOpen
    { get{ return "UI_MenuOpen"; }}

    public string SoundDialogClose
    { get { return "UI_MenuClose"; } }


    public void Initialize ()
	{
		_soundEntityPool = new GameObjectPool ();
		_soundEntityPool.Init ("Audio/AudioPrefab");
		_audioInstanceCount = new Dictionary<string, int>();

		AudioClip[] audioSources = Resources.LoadAll<AudioClip>("Audio/Sounds");

	    
        foreach (var clip in audioSources) {
			if (clip != null){
				// Dictionary.Add throws if two clips share a name.
				_audioClipMap.Add(clip.name, clip);
            }
		}

        // Registers this object with the casual UI manager as its sound system.
        CasualUIManager.Instance.UISoundSystem = this;
    }
	


	public void Destroy ()
	{
	}
	
	public bool Disabled { get; set; }
	
	public void PlayMusic (string musicId, bool oneShoot)
	{
		// A missing clip logs a warning, while a clip that has no balancing entry is skipped
		// without one.
		if (!_audioClipMap.ContainsKey(musicId)) {
			CyleNor.LogWarning ("GFX Sound collection is missing: " + musicId, LogMessageType.AUDIO);
			return;
		}

	    if (BalancingAudioModel.BalancingAudioItemDict.ContainsKey(musicId))
	    {
	        var musicVo = BalancingAudioModel.BalancingAudioItemDict[musicId];
            PlayMusic(musicVo, oneShoot);
        }
	}

    public void StopMusic()
    {
        foreach (var musicSource in _audioSourcesList)
        {
            musicSource.StopSound();
        }
        _audioSourcesList.Clear();
    }

    public void PlayNextMusic(string musicId, bool oneShoot)
	{
	    if (!_audioClipMap.ContainsKey(musicId))
        {
			CyleNor.LogWarning ("GFX Sound collection is missing: " + musicId, LogMessageType.AUDIO);
			return;
		}

        // This path does not test for a balancing entry, so every id passed here needs both a clip
        // and an entry, or the indexer throws.
        var musicVo = BalancingAudioModel.BalancingAudioItemDict[musicId];
        var musicPlayer = GetClipPlayerBySoundBalancing(musicVo);
        if (musicPlayer.IsPlaying)
        {
            // A request made while looping music plays is dropped; otherwise it waits in
            // _nextMusic for OnMusicEndsPlaying.
            if (!_musicIsLooping)
            {
                _nextMusic = musicVo;
                _nextMusicIsOneShoot = oneShoot;
            }
        }
        else
        {
            PlayMusic(musicVo, oneShoot);
        }
    }

	public void CreateSoundObject (PlaySoundVo soundPayload)
	{
        // Null or empty ids, such as the silent aliases from AudioClipNamingHelper, return here
        // without a warning.
        if (string.IsNullOrEmpty(soundPayload.SoundId))
        {
            return;
        }
		
        if (!_audioClipMap.ContainsKey(soundPayload.SoundId))
        {
			CyleNor.LogWarning ("GFX Sound collection is missing: " + soundPayload.SoundId, LogMessageType.AUDIO);
			return;
		}
		
		// Same rule as for music: a clip with no balancing entry throws here.
		var balancingAudioItemVo = BalancingAudioModel.BalancingAudioItemDict[soundPayload.SoundId];

		int current = 0;
		_audioInstanceCount.TryGetValue(balancingAudioItemVo.Id, out current);
		// The cap applies only when MaxInstances is positive. With MaxInstances 2 and two live
		// instances, newCount is 3, which exceeds the cap, so the request is dropped before
		// anything is counted.
		if (balancingAudioItemVo.MaxInstances > 0)
		{
			var newCount = current + 1;
			if (newCount > balancingAudioItemVo.MaxInstances)
			{
				return;
			}
		}

		// increment instance count
		_audioInstanceCount[balancingAudioItemVo.Id] = current + 1;
		// create new TTL entry
		_audioInstanceTtl.Add(new AudioInstanceTTL() { InstanceId = balancingAudioItemVo.Id, TimeToLive = balancingAudioItemVo.Duration });
		// The count and TTL entry are recorded before a player is chosen, so the playback counts
		// against the cap for Duration, whichever source plays it. A Duration of 0 frees the slot
		// on the next Update.
		_sorted = false;


		// ChannelId must be one of the five known channels, because any other value returns null
		// here and player.IsPlaying then throws.
		var player = GetClipPlayerBySoundBalancing(balancingAudioItemVo);
        if (player.IsPlaying)
        {
            PlayInPoolItem(balancingAudioItemVo, soundPayload);
        }
        else
        {
            // A LoopSteps of zero plays the clip once; for example, LoopSteps 3 loops it for 3
            // times BoardAnimationConstants.ActionStepDuration.
            player.PlaySound(_audioClipMap[soundPayload.SoundId], balancingAudioItemVo.Volume, !soundPayload.LoopSteps.Equals(0), soundPayload.LoopSteps * BoardAnimationConstants.ActionStepDuration);
        }
    }

	public void PlayUISound(string soundId)
    {
        // Dialog open and close sounds are discarded here, so only other UI ids reach
        // CreateSoundObject.
        if (soundId == SoundDialogClose || soundId == SoundDialogOpen)
        {
            return;
        }

        CreateSoundObject(new PlaySoundVo(soundId));
    }

	private void PlayMusic(BalancingAudioItemVo balancingAudioItemVo, bool oneShoot)
	{
	    // This guard lets OnMusicEndsPlaying call in when no track is queued.
	    if (balancingAudioItemVo == null)
	    {
	        return;
	    }

        // Set before playing so that PlayNextMusic can tell whether the current track loops.
        _musicIsLooping = balancingAudioItemVo.Loop;
        var player = GetClipPlayerBySoundBalancing(balancingAudioItemVo);
        var clip = _audioClipMap[balancingAudioItemVo.Id];
        if (player.IsPlaying)
        {
            // When the channel player is busy, a pooled source takes over using the item's own
            // Loop flag, since no payload is passed.
            player = PlayInPoolItem(balancingAudioItemVo);
        }
        else
        {
            player.PlaySound(clip, balancingAudioItemVo.Volume, balancingAudioItemVo.Loop);
        }
	    // Both fixed and pooled sources get the end callback and are tracked, so StopMusic can
	    // stop either kind.
	    player.Listener = OnMusicEndsPlaying;
		_audioSourcesList.Add(player);
	}

	private void OnMusicEndsPlaying(AudioClipComponent audioClip)
	{
		_audioSourcesList.Remove(audioClip);
	    // The queued track starts before _nextMusic is cleared, so it plays once and is not
	    // started again by its own end callback; with nothing queued, the call returns at the null
	    // guard.
	    PlayMusic(_nextMusic, _nextMusicIsOneShoot);
	    _nextMusic = null;
	}

    private float GetVolume(string channelId)
    {
        float mixerVolume;
        _puzzlerAudioMixer.GetFloat(channelId, out mixerVolume);
        // Maps the mixer's decibel value in -80..0 back to 0..1: -80 gives 0, -40 gives 0.5 and 0
        // gives 1, and anything outside that range is clamped.
        return Mathf.Clamp(1f - mixerVolume / -80f, 0f, 1f);
    }

    private void SetVolume(string channelId, float volume)
    {
        // The inverse of GetVolume, linear in decibels: 0.5 becomes -40, 0 becomes -80 and 1
        // becomes 0.
        float normalizedVolume = -80 + 80 * (Mathf.Clamp(volume, 0, 1));

        _puzzlerAudioMixer.SetFloat(channelId, normalizedVolume);
    }

    private AudioClipComponent PlayInPoolItem(BalancingAudioItemVo balancingAudioItemVo, PlaySoundVo soundPayload = null)
    {
        var loop = balancingAudioItemVo.Loop;
        var loopSteps = 0f;
        if (soundPayload != null)
        {
            // A payload overrides the balancing Loop flag with its own step count, converted to a
            // length through ActionStepDuration.
            loop = !soundPayload.LoopSteps.Equals(0);
            loopSteps = soundPayload.LoopSteps * BoardAnimationConstants.ActionStepDuration;

        }
        const string prefab = "Audio/AudioPrefab";
        // Names run sound0, sound1 and onward from a counter that only grows.
        var sourceGameObject = this.CreateGameObject("sound" + _pieceCount++, prefab, _soundEntityPool);
        var source = sourceGameObject.GetComponent<AudioClipComponent>();
        // Pooled objects keep whichever channel they last had, so the mixer group is reassigned
        // when it differs from this item's channel.
        if (source.Channel == null || source.Channel.name != balancingAudioItemVo.ChannelId)
        {
            source.Channel = GetMixerGroupBySoundBalancing(balancingAudioItemVo);
        }
        source.PlaySound(
            _audioClipMap[balancingAudioItemVo.Id],
            balancingAudioItemVo.Volume,
            loop,
            loopSteps);
        return source;
    }

    private AudioClipComponent GetClipPlayerBySoundBalancing(BalancingAudioItemVo balancingAudioItemVo)
    {
        switch(balancingAudioItemVo.ChannelId)
        {
            case "ui_channel":
                {
                    return _uiClipPlayer;
                }
            case "notifications_channel":
                 {
                     return _notificationClipPlayer;
                 }
            case "game_play_fx_channel":
                {
                    return _gfxClipPlayer;
                }
            case "creature_fx_channel":
                {
                    return _creatureFxClipPlayer;
                }
            case "music_one_channel":
                {
                    return _musicClipPlayer;
                }
        }
        return null;
    }

    private AudioMixerGroup GetMixerGroupBySoundBalancing(BalancingAudioItemVo balancingAudioItemVo)
    {
        return GetMixerGroupById(balancingAudioItemVo.ChannelId);
    }

    private AudioMixerGroup GetMixerGroupById(string id)
    {
        switch (id)
        {
            case "ui_channel":
                {
                    // FindMatchingGroups returns every group matching the path, and the first
                    // match is used.
                    return _puzzlerAudioMixer.FindMatchingGroups("ui_channel")[0];
                }
            case "notifications_channel":
                {
                    return _puzzlerAudioMixer.FindMatchingGroups("notifications_channel")[0];
                }
            case "game_play_fx_channel":
                {
                    return _puzzlerAudioMixer.FindMatchingGroups("game_play_fx_channel")[0];
                }
            case "creature_fx_channel":
                {
                    return _puzzlerAudioMixer.FindMatchingGroups("creature_fx_channel")[0];
                }
            case "music_one_channel":
                {
                    return _puzzlerAudioMixer.FindMatchingGroups("music_one_channel")[0];
                }
        }
        // Unknown channel ids are routed to the UI group.
        return _puzzlerAudioMixer.FindMatchingGroups("ui_channel")[0];
    }

    private GameObject CreateGameObject(string entityName, string prefab, GameObjectPool pool = null)
    {
        GameObject go;
        if (pool == null)
        {
            // With no pool given, the prefab is instantiated fresh through the resources service.
            var prefabObject = ResourcesService.Get<UnityEngine.Object>(prefab);
            go = (GameObject) UnityEngine.Object.Instantiate(prefabObject);
        }
        else
        {
            go = pool.Next();
        }
        go.name = entityName;
        // Every sound object is parented under the one container passed to InitAudioSystem.
        go.transform.parent = _soundPoolContainer;
        return go;
    }

    public void Update(float dt)
	{
		if (!_sorted) {
			_sorted = true;
		}

		int i = 0;
		// i advances only when an entry survives, because RemoveAt shifts the next entry into slot
		// i.
		while(i < _audioInstanceTtl.Count)
		{
			var audioInstanceTtl = _audioInstanceTtl[i];
			// AudioInstanceTTL is a class, so this decrement changes the entry held in the list.
			audioInstanceTtl.TimeToLive -= dt;
			if (audioInstanceTtl.TimeToLive <= 0) { //instance expired
				_audioInstanceTtl.RemoveAt(i);
				// For example, an id with two live instances drops to 1 when one expires. When the
				// last one expires the key is removed, so TryGetValue in CreateSoundObject then
				// reads 0.
				int currentCount = _audioInstanceCount[audioInstanceTtl.InstanceId] - 1;
				if (currentCount <= 0)
				{
					_audioInstanceCount.Remove(audioInstanceTtl.InstanceId);
                }
				else
				{
					_audioInstanceCount[audioInstanceTtl.InstanceId] = currentCount; // decrement current count by one.
				}
			}
			else
			{
				i++;
			}
		}
	}

	/// <summary>
	/// Must be called once before any playback or volume access: it stores the mixer and the
	/// channel players, builds the pool and clip map, and then applies the saved volumes.
	/// </summary>
	public void InitAudioSystem (AudioMixer puzzlerAudioMixer, AudioClipComponent notificationClipPlayer, AudioClipComponent uiClipPlayer,
                                    AudioClipComponent musicClipPlayer, AudioClipComponent gfxClipPlayer, AudioClipComponent creatureFxClipPlayer, Transform soundPoolContainer)
    {
	    _puzzlerAudioMixer = puzzlerAudioMixer;
	    _notificationClipPlayer = notificationClipPlayer;
	    _uiClipPlayer = uiClipPlayer;
	    _musicClipPlayer = musicClipPlayer;
        _gfxClipPlayer = gfxClipPlayer;
	    _creatureFxClipPlayer = creatureFxClipPlayer;
	    _soundPoolContainer = soundPoolContainer;

		Initialize();
        // Volumes are loaded only after the mixer is assigned, because the setters write to it.
        LoadVolumeFromPreferences();
	}

    private void LoadVolumeFromPreferences()
    {
        if (PlayerPrefs.HasKey("soundVolume"))
        {
            SoundVolume = PlayerPrefs.GetFloat("soundVolume");
        }
        if (PlayerPrefs.HasKey("musicVolume"))
        {
            MusicVolume = PlayerPrefs.GetFloat("musicVolume");
        }
    }
}

/// <summary>
/// Remaining lifetime of one live playback, keyed by balancing id so that Update can decrement
/// _audioInstanceCount when it runs out.
/// </summary>
class AudioInstanceTTL
{
	public float TimeToLive { get; set; }
	public string InstanceId { get; set;}
}
