using strange.extensions.signal.impl;

/**
 * Dispatched when an offer has expired.
 */
public class OfferExpiredSignal : Signal<OfferDescriptionVO, bool>
{

}
