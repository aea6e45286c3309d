/*
 * Friends held as public player info, with per-level high-score and friends-at-level lookups, a
 * send-lives cooldown check per platform id, and Reset.
 */
using System.Collections.Generic;

using Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo;



namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IFriendsModel
	{
		List<PublicPlayerInfo> Friends { get; set; }

		List<HighScoreListItemVO> HighScoreByLevelId(int levelOrdinal);

		List<PublicPlayerInfo> GetFriendsAtLevelId(int levelOrdinal);

		bool IsInSendLivesCooldown(string platformId);

		void Reset();
	}
}
