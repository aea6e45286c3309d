using strange.extensions.signal.impl;

/**
 * Dispatched when an offer has started.
 */
public class OfferStartedSignal : Signal<OfferDescriptionVO>
{

}
