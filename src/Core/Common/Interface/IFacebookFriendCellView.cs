/*
 * Strange view for a friend cell that receives an image service through a setter.
 */
using strange.extensions.mediation.api;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IFacebookFriendCellView : IView
	{
		IFacebookImageService FacebookImageService { set; }
	}
}
