using System;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Plays one clip at a time on the AudioSource of its GameObject (the component of Audio/AudioPrefab and of the
/// five channel players). A clip that is not looped ends after its length, a looped one after the loop duration
/// (0: until stopped); when it ends by itself, the Listener set after PlaySound is told.
/// </summary>
public class AudioClipComponent : MonoBehaviour
{
    private AudioSource _source;
    private float _timeLeft;
    private bool _timed;

    public Action<AudioClipComponent> Listener;

    public AudioMixerGroup Channel
    {
        get { return Source.outputAudioMixerGroup; }
        set { Source.outputAudioMixerGroup = value; }
    }

    public bool IsPlaying
    {
        get { return Source.isPlaying; }
    }

    private AudioSource Source
    {
        get
        {
            if (_source == null)
            {
                _source = GetComponent<AudioSource>() ?? gameObject.AddComponent<AudioSource>();
            }
            return _source;
        }
    }

    public void PlaySound(AudioClip clip, float volume, bool loop, float loopDuration = 0f)
    {
        Listener = null;
        Source.clip = clip;
        Source.volume = volume;
        Source.loop = loop;
        Source.Play();
        _timed = !loop || loopDuration > 0f;
        _timeLeft = loop ? loopDuration : clip.length;
    }

    public void StopSound()
    {
        Source.Stop();
    }

    private void Update()
    {
        if (!_timed || !Source.isPlaying)
        {
            return;
        }

        _timeLeft -= Time.deltaTime;
        if (_timeLeft <= 0f)
        {
            StopSound();
            if (Listener != null)
            {
                Listener(this);
            }
        }
    }
}
