/*
 * Holds the selected level node with its current and initial level data; SelectLevel returns the
 * data for a chosen node.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface ILevelDataModel
	{
		BalancingLevelNodeVo SelectedLevel { get; }

		LevelDataVo SelectedLevelData { get; }

		LevelDataVo InitialSelectedLevelData { get; }

		LevelDataVo SelectLevel(BalancingLevelNodeVo selectedNode);

		int GetUnlockedLevels();
	}
}
