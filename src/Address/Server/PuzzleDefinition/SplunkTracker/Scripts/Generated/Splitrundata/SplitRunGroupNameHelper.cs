using System;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Splitrundata;

/// <summary>
/// Maps a split-run test scenario name (from the server or the level map) to SplitrunTestScenarioNames.
/// </summary>
public static class SplitRunGroupNameHelper
{
    public static bool Contains(string name)
    {
        return Enum.IsDefined(typeof(SplitrunTestScenarioNames), name);
    }

    public static SplitrunTestScenarioNames GetEnum(string name)
    {
        return (SplitrunTestScenarioNames)Enum.Parse(typeof(SplitrunTestScenarioNames), name);
    }
}
