/*
 * Sound request payload: a non-zero LoopSteps loops the clip for that many board action steps.
 */
using UnityEngine;

public class PlaySoundVo
{
    public string SoundId;
    public float LoopSteps;
    public bool IsMusic;
    public PlaySoundVo(string soundId, float loopSteps = 0, bool isMusic = false)
    {
        SoundId = soundId;
        LoopSteps = loopSteps;
        IsMusic = isMusic;
    }
}
