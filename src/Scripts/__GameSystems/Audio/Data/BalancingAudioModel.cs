/*
 * Reads audio balancing items from XML and stores them for lookup by id.
 * BalancingAudioItemListParser turns the first audioItems element into a list of item objects.
 * BalancingAudioModel keeps those items in both a list and a dictionary keyed by Id, and
 * SoundEntitySystem reads the dictionary for volume, looping, channel, duration and instance
 * limits.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

public class BalancingAudioModel
{
    private readonly List<BalancingAudioItemVo> _balancingAudioItemList = new List<BalancingAudioItemVo>();
    private readonly Dictionary<string, BalancingAudioItemVo> _balancingAudioItemDict = new Dictionary<string, BalancingAudioItemVo>();

    public BalancingAudioModel()
    {
    }

    public Dictionary<string, BalancingAudioItemVo> BalancingAudioItemDict
    {
        get
        {
            return _balancingAudioItemDict;
        }
    }

    public BalancingAudioItemVo GetBalancingAudioItemById(string itemId)
    {
        // The indexer throws KeyNotFoundException for an unknown id, so callers that need to test
        // first can use BalancingAudioItemDict.ContainsKey.
        BalancingAudioItemVo balancingAudioItemVo = _balancingAudioItemDict[itemId];
        return balancingAudioItemVo;
    }

    public void AddBalancingAudioItemList(List<BalancingAudioItemVo> itemList)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            AddBalancingAudioItem(itemList[i]);
        }
    }

    public void AddBalancingAudioItem(BalancingAudioItemVo value)
    {
        // A repeated Id replaces the dictionary entry so the last one wins, while the list keeps
        // both copies; a null Id makes the dictionary throw.
        _balancingAudioItemDict[value.Id] = value;
        _balancingAudioItemList.Add(value);
    }
}

public class BalancingAudioItemListParser
{
    public BalancingAudioItemListParser()
    {
    }

    public List<BalancingAudioItemVo> Parse(XElement source)
    {
        List<BalancingAudioItemVo> result = new List<BalancingAudioItemVo>();
        var channelEnumerable = source.Elements("audioItems");
        // With no audioItems element the result is an empty list, and when there are several only
        // the first is read.
        if (channelEnumerable.Any())
        {
            var channelChildEnumerable = channelEnumerable.ElementAt(0).Elements("audioItem");
            foreach (var audioItemXml in channelChildEnumerable)
            {
                BalancingAudioItemVo vo = ParseItem(audioItemXml);
                result.Add(vo);
            }
        }
        return result;
    }

    public BalancingAudioItemVo ParseItem(XElement source)
    {
        BalancingAudioItemVo vo = new BalancingAudioItemVo();
        vo.Id = XMLParseUtil.GetAttribute<string>(source, "id", null);
        // The third argument is the default passed for each attribute: 1 for volume, and zero,
        // false or null elsewhere. A MaxInstances of 0 means SoundEntitySystem applies no cap.
        vo.Volume = XMLParseUtil.GetAttribute<float>(source, "volume", 1f);
        vo.Loop = XMLParseUtil.GetAttribute<bool>(source, "loop", false);
        vo.Fade = XMLParseUtil.GetAttribute<int>(source, "fade", 0);
        vo.PreLoaded = XMLParseUtil.GetAttribute<bool>(source, "preLoaded", false);
        vo.ChannelId = XMLParseUtil.GetAttribute<string>(source, "channelId", null);
        vo.Duration = XMLParseUtil.GetAttribute<float>(source, "duration", 0f);
        vo.MaxInstances = XMLParseUtil.GetAttribute<int>(source, "maxInstances", 0);
        return vo;
    }
}
