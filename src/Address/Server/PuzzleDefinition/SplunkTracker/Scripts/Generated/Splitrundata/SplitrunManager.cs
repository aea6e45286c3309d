using System;
using System.Collections.Generic;
using com.elroria.ggLog;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Splitrundata;

/// <summary>
/// The split-run groups the server put the player in (PLAYER_TEST_CASE answers); a scenario the player is in no group of is "control".
/// </summary>
public class SplitrunManager
{
    private readonly Dictionary<SplitrunTestScenarioNames, SplitrunGroup> _groups = new Dictionary<SplitrunTestScenarioNames, SplitrunGroup>();

    [Inject]
    public INetworkHandler NetworkHandler { get; set; }

    [PostConstruct]
    public void Init()
    {
        NetworkHandler.PlayerTestCaseUpdated -= OnPlayerTestCaseUpdated;
        NetworkHandler.PlayerTestCaseUpdated += OnPlayerTestCaseUpdated;
    }

    private void OnPlayerTestCaseUpdated(SplitrunTestScenarioNames name, string group)
    {
        SplitrunGroup splitrunGroup;
        if (!Enum.TryParse(group, out splitrunGroup))
        {
            GGLog.LogWarning("Unknown split-run group '" + group + "' for " + name, LogMessageType.NETWORK);
            splitrunGroup = SplitrunGroup.control;
        }
        _groups[name] = splitrunGroup;
    }

    public SplitrunGroup GetGroup(SplitrunTestScenarioNames name)
    {
        SplitrunGroup group;
        return _groups.TryGetValue(name, out group) ? group : SplitrunGroup.control;
    }

    public List<string> GetAllSplitruns()
    {
        List<string> splitruns = new List<string>();
        foreach (KeyValuePair<SplitrunTestScenarioNames, SplitrunGroup> pair in _groups)
        {
            splitruns.Add(pair.Key + ":" + pair.Value);
        }
        return splitruns;
    }
}
