/*
 * Signal carrying the single payment package a purchase is requested for.
 */
using Core.Payment;
using strange.extensions.signal.impl;

public class BuyPaymentPackageSignal : Signal<IGamePaymentPackage>
{
}
