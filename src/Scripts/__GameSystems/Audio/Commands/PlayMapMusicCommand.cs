using strange.extensions.command.impl;

public class PlayMapMusicCommand : Command
{
    [Inject]
    public GameThemeAudioManager GameThemeAudioManager { get; set; }

    public override void Execute()
    {
        GameThemeAudioManager.PlayMusicMap();
    }
}
