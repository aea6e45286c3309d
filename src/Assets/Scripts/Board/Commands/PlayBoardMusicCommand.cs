using strange.extensions.command.impl;

public class PlayBoardMusicCommand : Command
{
	[Inject] public GameThemeAudioManager GameThemeAudioManager { get; set; }
	[Inject] public ILevelDataModel LevelDataModel { get; set; }

	public override void Execute()
	{
		GameThemeAudioManager.PlayMusicBoard(LevelDataModel.SelectedLevel.Goal);
	}
}
