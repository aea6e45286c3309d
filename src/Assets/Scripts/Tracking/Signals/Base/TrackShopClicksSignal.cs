/*
 * Signal passing a TrackShopClicksVO to listeners when dispatched.
 */
using UnityEngine;
using strange.extensions.signal.impl;

public class TrackShopClicksSignal : Signal<TrackShopClicksVO>
{
}
