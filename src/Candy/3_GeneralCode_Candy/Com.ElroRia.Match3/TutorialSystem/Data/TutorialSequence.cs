/*
 * One tutorial step read from JSON, with type stored as its enum name; Waited and State hold
 * runtime progress that TutorialSystem updates.
 */
using Match3.Candy.Features.Tutorial.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

public class TutorialSequence
{
    public string buttonTextID;
    public string titleTextID;
    public int waitFor;

    [JsonConverter(typeof(StringEnumConverter))] public TutorialSequenceType type;

    public string animationName;
    public string messageTextID;

    public int Waited;
    public TutorialSequenceState State;
}
