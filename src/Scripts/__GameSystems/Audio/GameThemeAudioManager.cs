/*
 * Chooses the music for each game screen or outcome, each time stopping the current music and then
 * playing through SoundEntitySystem. Paired calls start an intro with PlayMusic and then request a
 * follow-up with PlayNextMusic, which queues it behind the intro when the intro is playing and not
 * looping.
 */
using UnityEngine;
using com.elroria.cyleNor;
using strange.extensions.mediation.impl;
using strange.extensions.context.impl;

public class GameThemeAudioManager
{
    [Inject] public SoundEntitySystem SoundEntitySystem { get; set; }

    public GameThemeAudioManager()
    {
    }

    public void PlayMusicMap()
    {
        SoundEntitySystem.StopMusic();
        SoundEntitySystem.PlayNextMusic("MU_WorldMap", false);
    }

    public void PlayWelcomeMusicMap()
    {
        SoundEntitySystem.StopMusic();
        // The intro starts first, so the PlayNextMusic call below finds the music player busy and
        // queues the welcome track behind it.
        SoundEntitySystem.PlayMusic("MU_IntroWelcomeScreen", true);
        SoundEntitySystem.PlayNextMusic("MU_WelcomeScreen", false);
    }

    public void PlayMusicBoard(LevelGoalEnum goalType)
    {
        SoundEntitySystem.StopMusic();
        SoundEntitySystem.PlayMusic("MU_Gameplay", false);
    }

    public void PlayMusicLastHurray()
    {
        SoundEntitySystem.StopMusic();
        SoundEntitySystem.PlayMusic("MU_Complete", true);
        SoundEntitySystem.PlayNextMusic("MU_LastHurray", false);
    }

    public void PlayMusicNoMoreMoves()
    {
        SoundEntitySystem.StopMusic();
        SoundEntitySystem.PlayMusic("MU_NoMoreMoves", false);
    }

    public void PlayMusicWin()
    {
        SoundEntitySystem.StopMusic();
        SoundEntitySystem.PlayMusic("MU_Win", false);
    }

    public void PlayMusicLose()
    {
        SoundEntitySystem.StopMusic();
        SoundEntitySystem.PlayMusic("MU_Lose", false);
    }
}
