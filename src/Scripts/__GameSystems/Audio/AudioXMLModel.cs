/// <summary>
/// Plain data holders for audio balancing: a channel with its volume, and an item with id, volume,
/// looping, fade, preload, channel, duration and instance cap, filled from XML.
/// </summary>
public class BalancingAudioChannelVO
{
    public BalancingAudioChannelVO()
    {
    }

    public string Id { get; set; }
    public float	Volume { get; set; }
}

public class BalancingAudioItemVo
{
    public BalancingAudioItemVo()
    {
    }

    public string Id { get; set; }
    public float Volume { get; set; }
    public bool Loop { get; set; }
    public int Fade { get; set; }
    public bool PreLoaded { get; set; }
    public string ChannelId { get; set; }
    public float Duration { get; set; }
    public int MaxInstances { get; set; }
}
