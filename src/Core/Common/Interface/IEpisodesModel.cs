/*
 * Holds the episode and level lists. It looks up episodes by id, by ordinal, by successor or by
 * level ordinal, looks up levels by ordinal, and finds an episode's board background by level
 * ordinal.
 */
using System.Collections.Generic;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IEpisodesModel
	{
		List<BalancingEpisodeVO> Episodes { get; set; }

		List<BalancingLevelNodeVo> Levels { get; set; }

		BalancingEpisodeVO GetEpisodeById(int episodeId);

		int GetEpisodeOrdinal(BalancingEpisodeVO balancingEpisodeVo);

		BalancingEpisodeVO GetEpisodeByOrdinal(int ordinal);

		BalancingEpisodeVO GetNextEpisode(int currentEpisodeId);

		BalancingEpisodeVO GetEpisodeByLevelOrdinal(int ordinal);

		BalancingLevelNodeVo GetLevelByOrdinal(int ordinal);

		string GetEpisodeBoardBackgroundByLevelOrdinal(int ordinal);
	}
}
