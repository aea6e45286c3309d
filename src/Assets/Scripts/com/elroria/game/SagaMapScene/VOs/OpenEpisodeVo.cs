/// <summary>
/// Payload for OpenEpisodeSignal: episode id, level id and an instant flag.
/// </summary>
public class OpenEpisodeVo
{
    public int EpisodeId;
    public int LevelId;
    public bool OpenInstant;
}
