/*
 * Holds the episode and level lists filled by the loader and answers lookups by 1-based ordinal,
 * by id and by level ordinal. Episode lookups return null on a miss; the level lookup indexes the
 * list directly.
 */
using System.Collections.Generic;
using System.Linq;

class EpisodesModel : IEpisodesModel {

    public List<BalancingEpisodeVO> Episodes { get; set; }
    public List<BalancingLevelNodeVo> Levels { get; set; }


    public int GetEpisodeOrdinal(BalancingEpisodeVO balancingEpisodeVo)
    {
        // IndexOf gives -1 for an unknown episode, so the result is 0 in that case. The third
        // episode gives 3.
        return Episodes.IndexOf(balancingEpisodeVo) + 1;
    }

    public BalancingEpisodeVO GetNextEpisode(int currentEpisodeId)
    {
        for (int i = 0; i < Episodes.Count; i++)
        {
            // The check Count - i > 1 rejects the last episode. An unknown id or the last id
            // therefore returns null.
            if (Episodes[i].Id == currentEpisodeId && Episodes.Count - i > 1)
            {
                return Episodes[i+1];
            }
        }

        return null;
    }

    public BalancingEpisodeVO GetEpisodeByOrdinal(int ordinal)
    {
        // Ordinal 1 maps to index 0. Anything below 1 or past the end returns null.
        int index = ordinal - 1;
        if (index < 0 || Episodes.Count <= index)
        {
            return null;
        }

        return Episodes[index];
    }

    //Lets say that the ordinals are sequential and contiguous e.g. episode one is 1-15, then episode 2 is 16-30, etc
    public BalancingEpisodeVO GetEpisodeByLevelOrdinal(int levelOrdinal)
    {
        foreach (BalancingEpisodeVO episode in Episodes)
        {
            // The first episode whose ordinal list contains the level wins. With 15 per episode,
            // level 16 finds episode id 1.
            if (episode.LevelOrdinals.IndexOf(levelOrdinal) >= 0)
            {
                return episode;
            }
        }
        return null;
    }

    public BalancingEpisodeVO GetEpisodeById(int id)
    {
        foreach (BalancingEpisodeVO episode in Episodes)
        {
            if (episode.Id == id)
            {
                return episode;
            }
        }
        return null;
    }

    public BalancingLevelNodeVo GetLevelByOrdinal(int ordinal)
    {
        // This has no range check: ordinal n returns the nth entry of Levels, and 0 or values past
        // Count throw ArgumentOutOfRangeException.
        return Levels[ordinal - 1]; 
    }

    public string GetEpisodeBoardBackgroundByLevelOrdinal(int ordinal)
    {
        BalancingEpisodeVO episode = GetEpisodeByLevelOrdinal(ordinal);
        // Episode id 0 yields "board_background_episode1". If no episode holds the ordinal,
        // episode is null and this line throws.
        int id = episode.Id + 1; // id is the number of the episode
        return "Board/Backgrounds/board_background_episode" + id;
    }
}
