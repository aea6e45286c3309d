using strange.extensions.signal.impl;

/**
 * This signal is dispatched when the running offers are updated..
 */
public class OfferUpdatedSignal : Signal
{

}
