/*
 * Reads a tutorial target config of index and name. It creates a dust spawner target whose
 * Priority equals the index and registers it both in TutorialConfigs under its name and in
 * TutorialTargets. The layout parser later sets its Position when an element with that name
 * appears.
 */
using Newtonsoft.Json.Linq;

public class LevelDustSpawnerTutorialTargetConfigParser : JsonLevelParser
{
	[Inject]
	public BoardDataModel BoardDataModel { get; set; }

    [Inject]
    public SwirlGameModeManager SwirlGameModeManager { get; set; }

    private BoardVO board { get { return BoardDataModel.BoardVo; } }

    public class LevelDustSpawnerTutorialTargetConfig
    {
        public int index;
        public string name;
    }

    public override void Parse(JToken token)
    {
        var config = token.ToObject<LevelDustSpawnerTutorialTargetConfig>();
        var stageConfig = new SwirlGameModeManager.DustSpawnerTarget { Priority = config.index };
        SwirlGameModeManager.TutorialConfigs[config.name] = stageConfig;
        SwirlGameModeManager.TutorialTargets.Add(stageConfig);
    }
}
