/*
 * Signal carrying the payment packages whose store product info should be fetched.
 */
using Core.Payment;
using strange.extensions.signal.impl;

public class GetPaymentPackageProductInfosSignal : Signal<IGamePaymentPackage[]>
{

}
