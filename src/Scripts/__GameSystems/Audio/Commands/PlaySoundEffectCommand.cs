using strange.extensions.command.impl;

public class PlaySoundEffectCommand : Command
{
    [Inject]
    public PlaySoundVo PlaySoundVo { get; set; }

    [Inject]
    public SoundEntitySystem SoundEntitySystem { get; set; }

    public override void Execute()
    {
        SoundEntitySystem.CreateSoundObject(PlaySoundVo);
    }
}
