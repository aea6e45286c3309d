/*
 * Startup step that restores saved level progression into the player model and reads the stored
 * Facebook id into the Facebook user model. It then sets the last played level from the model's
 * current level.
 */
namespace Pz.Contexts.GameDataContext.Commands
{
	using System.Collections.Generic;
	using UnityEngine;
	using Pz.Contexts.GameDataContext.Data.Local;
	using common = com.elroria.puzzlerone.common;

	public class LoadLocalDataCommand : BaseStartupCommand
	{
		[Inject]
		public IPlayerDataModel PlayerDataModel { get; set; }

		[Inject]
		public LevelMapProgressHelper LevelMapProgressHelper { get; set; }

		[Inject]
		public IFacebookUserModel FacebookUserModel { get; set; }

		public override void Execute()
		{
			Name = "LoadLocalDataCommand";
			base.Execute();

			var levelDataVos = PersistentFileService.LoadPlayerProgression();
			// A missing, unreadable or empty progression falls back to one default level record,
			// so the model never receives an empty list.
			if (levelDataVos == null || levelDataVos.Count == 0)
			{
				Debug.LogWarning("Could not load player progression.");
				levelDataVos = new List<LevelDataVo>();
				levelDataVos.Add(new LevelDataVo());
			}
			PlayerDataModel.SetLevelData(levelDataVos);

			FacebookUserModel.PlatformUserId = common.preferences.Preferences.GetString(SocialManager.FacebookId, string.Empty);

			// Must follow SetLevelData, since it reads the level data just loaded.
			LevelMapProgressHelper.LastPlayedLevel = PlayerDataModel.GetCurrentLevel();
		}
	}
}
