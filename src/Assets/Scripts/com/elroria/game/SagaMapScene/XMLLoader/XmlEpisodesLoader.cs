/*
 * Fills the episodes model with a fixed episode layout and level nodes read from XML. LoadData
 * builds eight episodes with ids 0 to 7, locks ids 4 to 7, and gives each one 15 contiguous level
 * ordinals. It stores them in EpisodesModel.Episodes, then parses the level balancing asset from
 * Resources into Levels. While parsing, one node is kept per ordinal: a plain entry is kept only
 * while its ordinal is still unused, and a split-run variant is kept only when its target groups
 * include the player's group for that test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Splitrundata;
using UnityEngine;

public class XmlEpisodesLoader : IEpisodeLoader
{
    /// <summary>
    /// The list is rebuilt on each LoadData call and then handed to the model itself.
    /// </summary>
    private List<BalancingEpisodeVO> _episodes;

    /// <summary>
    /// Each episode owns exactly 15 consecutive ordinals.
    /// </summary>
    private const int _levelsPerEpisode = 15;

    [Inject]
    public IEpisodesModel EpisodesModel { get; set; }

    [Inject]
    public SplitrunManager SplitrunManager { get; set; }

    public void LoadData()
    {
        // A fresh list makes a second LoadData call replace the episodes instead of appending
        // duplicates.
        _episodes = new List<BalancingEpisodeVO>();
        AddEpisode(0, false);
        AddEpisode(1, false);
        AddEpisode(2, false);
        AddEpisode(3, false);
        AddEpisode(4, true);
        AddEpisode(5, true);
        AddEpisode(6, true);
        AddEpisode(7, true);
        // Episodes are assigned before Levels are parsed, so episode lookups work even if parsing
        // later throws.
        EpisodesModel.Episodes = _episodes;
        EpisodesModel.Levels = LoadLevelNodes();
    }

    private void AddEpisode(int id, bool locked = false)
    {
        var episode = new BalancingEpisodeVO();
        episode.Id = id;
        // Names are 1-based: id 0 becomes "Episode 1".
        episode.Name = "Episode " + (id + 1);
        episode.Locked = locked;
        // Ordinals start at 15 × id + 1. For id 2, i from 1 to 15 gives ordinals 31 to 45.
        for (int i = 1; i <= _levelsPerEpisode; i++)
            episode.LevelOrdinals.Add(i + _levelsPerEpisode * id);
        _episodes.Add(episode);
    }

    private List<BalancingLevelNodeVo> LoadLevelNodes()
    {
        //BoardDictionary is used to avoid duplicates and get the correct level
        BoardDictionary<BalancingLevelNodeVo> uniqueLevels = new BoardDictionary<BalancingLevelNodeVo>();

        // Resources.Load returns null when the asset is missing, and reading .text would then
        // throw.
        TextAsset levelsAsset = Resources.Load<TextAsset>(SagaMapConstants.LevelMapBalancingPath);
        XDocument levelsDoc = XDocument.Parse(levelsAsset.text);
        XElement root = levelsDoc.Root;
        // Only level elements directly under the root's levels element are read.
        IEnumerable<XElement> levels = root.Element(XmlLoaderConstants.NodeLevels).Elements(XmlLoaderConstants.NodeLevel);
        foreach (XElement element in levels)
        {   
            BalancingLevelNodeVo levelNodeVo = new BalancingLevelNodeVo();
            // Id holds the level ordinal and defaults to 0 when the attribute is absent.
            levelNodeVo.Id = XMLParseUtil.GetAttribute(element, XmlLoaderConstants.Ordinal, 0);
            string tracking = XMLParseUtil.GetAttribute<string>(element, XmlLoaderConstants.Tracking, null);
            // Tracking is read as text; a missing value gives 0, and a non-numeric value makes
            // Convert.ToInt32 throw.
            levelNodeVo.Tracking = !string.IsNullOrEmpty(tracking) ? System.Convert.ToInt32(tracking) : 0;
            levelNodeVo.Version = XMLParseUtil.GetAttribute(element, XmlLoaderConstants.Version, 0);
            levelNodeVo.Name = XMLParseUtil.GetAttribute<string>(element, XmlLoaderConstants.Name, null); //Nice to have
            string goal = XMLParseUtil.GetAttribute<string>(element, XmlLoaderConstants.LevelMode, null);
            // A missing levelMode gives LevelGoalEnum.None.
            levelNodeVo.Goal = !string.IsNullOrEmpty(goal) ? XMLParseUtil.EnumFromString<LevelGoalEnum>(goal) : LevelGoalEnum.None;

            // Three star thresholds in order; a missing target becomes 0.
            levelNodeVo.StarThresholds = new[]
            {
                XMLParseUtil.GetAttribute(element, XmlLoaderConstants.ScoreTarget1, 0),
                XMLParseUtil.GetAttribute(element, XmlLoaderConstants.ScoreTarget2, 0),
                XMLParseUtil.GetAttribute(element, XmlLoaderConstants.ScoreTarget3, 0)
            };

            // The splitRunName attribute selects the test scenario. The splitRunGroup attribute
            // holds the groups that should receive this variant.
            string levelSplitRunGroupName = XMLParseUtil.GetAttribute<string>(element, XmlLoaderConstants.SplitRunName, null);
            string levelTargetGroupName = XMLParseUtil.GetAttribute<string>(element, XmlLoaderConstants.SplitRunGroup, null);

            // DUMMY_NAME stays the scenario when the name is absent or not known to
            // SplitRunGroupNameHelper.
            SplitrunTestScenarioNames testScenarioName = SplitrunTestScenarioNames.DUMMY_NAME;

            if (!string.IsNullOrEmpty(levelSplitRunGroupName) && SplitRunGroupNameHelper.Contains(levelSplitRunGroupName))
            {
                testScenarioName = SplitRunGroupNameHelper.GetEnum(levelSplitRunGroupName);
            }

            // If level is a controlled older version OR has active testScenario and testgroup, add to list
            string splitRunGroupTarget = SplitrunManager.GetGroup(testScenarioName).ToString();

            // A plain level is added only if its ordinal is still free, so it never overwrites. A
            // variant whose group list contains the player's group always overwrites, by substring
            // match: list "A,B" with group "B" matches. A variant for another group is dropped.
            if ((string.IsNullOrEmpty(levelSplitRunGroupName) && !uniqueLevels.ContainsKey(levelNodeVo.Id))
                || (levelTargetGroupName != null && levelTargetGroupName.Contains(splitRunGroupTarget)))
            {
                uniqueLevels[levelNodeVo.Id] = levelNodeVo;
            }
        }
        // One node per ordinal, taken from the dictionary's values.
        return uniqueLevels.Values.ToList();
    }
}
