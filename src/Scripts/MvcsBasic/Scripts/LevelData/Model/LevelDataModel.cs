/// <summary>
/// Tracks the chosen level node and its player data. SelectLevel fetches the data by the node's Id
/// and keeps that live object, plus a separate copy of its stars, ordinal and score, so
/// InitialSelectedLevelData still shows the values from the moment of selection after the live data
/// changes. Before any selection all three properties are null.
/// </summary>
public class LevelDataModel : ILevelDataModel
{
	private BalancingLevelNodeVo _selectedLevel;

	private LevelDataVo _levelData;

	private LevelDataVo _initialLevelData;

	public BalancingLevelNodeVo SelectedLevel
	{
		get
		{
			return _selectedLevel;
		}
	}

	public LevelDataVo SelectedLevelData
	{
		get
		{
			return _levelData;
		}
	}

	public LevelDataVo InitialSelectedLevelData
	{
		get
		{
			return _initialLevelData;
		}
	}

	[Inject]
	public IPlayerDataModel PlayerDataModel { get; set; }

	public LevelDataVo SelectLevel(BalancingLevelNodeVo selectedNode)
	{
		_selectedLevel = selectedNode;
		_levelData = PlayerDataModel.GetLevelDataByOrdinal(_selectedLevel.Id);
		LevelDataVo levelDataVo = new LevelDataVo();
		levelDataVo.Stars = _levelData.Stars;
		levelDataVo.Ordinal = _levelData.Ordinal;
		levelDataVo.Score = _levelData.Score;
		_initialLevelData = levelDataVo;
		return _levelData;
	}

	public int GetUnlockedLevels()
	{
		return PlayerDataModel.GetCurrentLevel();
	}
}
