using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class LevelStarsParser : JsonLevelParser
{
    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    public override void Parse(JToken token)
    {
        BoardDataModel.BalancingBoard.BalancingLevelVo.StarThresholds = token.ToObject<List<int>>();
    }
}
