/*
 * Strange signal that carries no payload values when it is dispatched.
 */
using strange.extensions.signal.impl;

public class LoginWithSocialFeatureSignal : Signal
{
}
