/*
 * Strange high score view set through write-only properties for its texts, score list and login
 * state. It exposes Facebook connect and invite signals and has a setter for the highest score.
 */
using System.Collections.Generic;

using strange.extensions.mediation.api;
using strange.extensions.signal.impl;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IHighScoresView : IView
	{
		string HighScoresText { set; }

		string InviteFriendsButtonText { set; }

		List<HighScoreListItemVO> HighScores { set; }

		Signal FacebookConnectSignal { get; }

		Signal InviteFriendsButtonClickedSignal { get; }

		bool IsFBLoggedIn { set; }

		void SetHighestHighScore(HighScoreListItemVO highScoreListItemVo);
	}
}
