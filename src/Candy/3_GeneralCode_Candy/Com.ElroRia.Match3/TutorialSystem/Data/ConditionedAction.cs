/*
 * Describes one action tied to a condition; Json.NET's StringEnumConverter reads and writes
 * condition and action as enum names, not numbers. TutorialSystem parses animationName as a
 * booster index for GiveFreeClientSideBooster.
 */
using Match3.Candy.Features.Tutorial.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

public class ConditionedAction
{
    [JsonConverter(typeof(StringEnumConverter))]
    public TutorialCondition condition;
    public int conditionRepeatedTimes;
    public string conditionElementName;

    [JsonConverter(typeof(StringEnumConverter))]
    public TutorialAction action;
    public string messageTextID;
    public string animationName;
    public string buttonTextID;
    public string titleTextID;
    public int timesToRepeat;
    public int after;
    public int before;
}
