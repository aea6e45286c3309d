/*
 * Plays a random firework sound effect each time the fireworks view signals that a firework
 * animation started. The sound name comes from the naming helper and goes out as a dispatched
 * sound signal, so this mediator only turns one signal into another.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using com.elroria.ggLog;

public class FireworksMediator : Mediator
{
    [Inject]
    public FireworksView View { get; set; }

    [Inject]
    public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }

    [Inject]
    public AudioClipNamingHelper AudioClipNamingHelper { get; set; }

    [Inject]
    public IResourcesService ResourcesService { get; set; }

    public override void OnRegister()
    {
        View.OnFireworkAnimationSignal.AddListener(PlayFireworkSound);
    }

    private void PlayFireworkSound()
    {
        PlaySoundEffectSignal.Dispatch(new PlaySoundVo(AudioClipNamingHelper.GetRandomFireworkSound(), 0f, false));
    }
}
