/*
 * High score row that receives an image service and raises invite and send-life signals carrying
 * its HighScoreListItemVO.
 */
using strange.extensions.signal.impl;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IHighScoreListItemRenderer
	{
		IFacebookImageService FacebookImageService { set; }

		Signal<HighScoreListItemVO> InviteFriendsButtonClickedSignal { get; }

		Signal<HighScoreListItemVO> SendLifeButtonClickedSignal { get; }

		void UpdateInviteHeartObjectVisibility();
	}
}
