/*
 * Saves a finished board's result into player progress, only when the level id is positive. The
 * best score and best star count are kept, flags for the level map are set, and a local save is
 * dispatched.
 */
using Helpers;
using strange.extensions.command.impl;
using UnityEngine;

public class SaveBoardProgressCommand : Command 
{
    [Inject] public BoardDataModel BoardDataModel { get; set; }
    [Inject] public IPlayerDataModel PlayerDataModel { get; set; }
    [Inject] public ILevelDataModel LevelDataModel { get; set; }
	[Inject] public SaveLocalDataSignal SaveLocalDataSignal { get; set; }
	[Inject] public LevelMapProgressHelper LevelMapProgressHelper { get; set; }

	public override void Execute()
	{
		if (BoardDataModel.BalancingBoard.BalancingLevelVo.Id > 0)
		{
			var data = new LevelDataVo();
			data.Ordinal = BoardDataModel.BalancingBoard.BalancingLevelVo.Id;
			data.Score = Mathf.Max(BoardDataModel.CurrentScore, LevelDataModel.SelectedLevelData.Score);

			var levelStars = 0;
			// One star per threshold reached: thresholds 1000, 2000 and 3000 with a score of 2500
			// give 2 stars.
			foreach (var treshold in BoardDataModel.BalancingBoard.BalancingLevelVo.StarThresholds)
			{
				if (BoardDataModel.CurrentScore >= treshold)
				{
					levelStars++;
				}
			}
			data.Stars = levelStars > LevelDataModel.SelectedLevelData.Stars ? levelStars : LevelDataModel.SelectedLevelData.Stars;
			// This is computed before the selected level data is updated below, so it compares
			// against the previously saved stars.
			LevelMapProgressHelper.GotStars = LevelDataModel.SelectedLevelData.Stars < levelStars;
            // True when the level just played is the player's current level.
            LevelMapProgressHelper.UnlockNext = BoardDataModel.BalancingBoard.BalancingLevelVo.Id == PlayerDataModel.GetCurrentLevel();

            LevelDataModel.SelectedLevelData.Score = data.Score;
			if (levelStars > LevelDataModel.SelectedLevelData.Stars)
			{
                LevelDataModel.SelectedLevelData.Stars = levelStars;
			}

			PlayerDataModel.SetLevelData(data);
			SaveLocalDataSignal.Dispatch();
		}
	}
}
