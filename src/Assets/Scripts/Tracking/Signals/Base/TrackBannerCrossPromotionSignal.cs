/*
 * Signal carrying one BannerActionType value to listeners on each dispatch.
 */
using Elroria.Core.Tracking;
using strange.extensions.signal.impl;

public class TrackBannerCrossPromotionSignal : Signal<BannerActionType>
{
}
