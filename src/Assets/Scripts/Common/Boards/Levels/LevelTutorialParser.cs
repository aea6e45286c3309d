using Newtonsoft.Json.Linq;

public class LevelTutorialParser : JsonLevelParser
{
    [Inject]
    public ITutorialSystem TutorialSystem { get; set; }

    public override void Parse(JToken token)
    {
        TutorialSystem.CurrentTutorial = token.ToObject<TutorialVO>();
    }
}
