/*
 * Stores bgName as the board's background override only when value is true and bgName is
 * non-empty; otherwise any existing override is left unchanged.
 */
using Newtonsoft.Json.Linq;

public class LevelOverrideDefaultBackgroundParser : JsonLevelParser
{
    public class LevelOverrideDefaultBackground
    {
        public string bgName;
        public bool value;
    }

    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    private BoardVO board { get { return BoardDataModel.BoardVo; } }

    public override void Parse(JToken token)
    {
        var model = token.ToObject<LevelOverrideDefaultBackground>();
        if (model.value && !string.IsNullOrEmpty(model.bgName))
        {
            BoardDataModel.backgroundOverride = model.bgName;
        }
    }
}
