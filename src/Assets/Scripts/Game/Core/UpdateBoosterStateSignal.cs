/*
 * Carries a BoosterStateVO from BoostersManager to the booster bar mediator.
 */
using strange.extensions.signal.impl;

public class UpdateBoosterStateSignal : Signal<BoosterStateVO>
{
}
