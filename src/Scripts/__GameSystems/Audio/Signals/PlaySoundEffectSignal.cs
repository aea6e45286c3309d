/*
 * Strange signal carrying a PlaySoundVo sound request to its listeners.
 */
using strange.extensions.signal.impl;

public class PlaySoundEffectSignal : Signal<PlaySoundVo>
{
    public PlaySoundEffectSignal()
    {
    }
}
