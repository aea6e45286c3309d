using System.Collections.Generic;

public class BalancingEpisodeVO
{
    /// <summary>
    /// XmlEpisodesLoader gives 0-based ids here. Name shows Id + 1.
    /// </summary>
    public int Id;
    public string Name;
    public bool Locked;

    //Ordinals contained in this episode. For simplicity everything is based pm ordinals, which are 1 based
    public readonly List<int> LevelOrdinals = new List<int>();
}
