/*
 * List row for starter packs that signals clicks and closing and refreshes its displayed time.
 */
using strange.extensions.signal.impl;

public interface IStarterPackListItemRenderer : IListItemRenderer
{
	Signal<OfferListItemVO> OfferListItemClickedSignal { get; }
	Signal CloseSignal { get; }
	void UpdateTime();
}
