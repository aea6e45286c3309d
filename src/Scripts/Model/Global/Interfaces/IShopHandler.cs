/*
 * Contract for the payment shop. Events report initialization, ready packages, and purchase
 * success or failure; callers buy products by id and pick an offer's special item using the
 * player's lifetime value.
 */
using System;
using UnityEngine;
using Core.Payment;

public interface IShopHandler
{
	event Action shopInitialized;
	event Action<string> purchaseSucceeded;
	event Action<PaymentErrorVO> purchaseFailed;
	event Action packagesReady;

	void SetUserPing ( string PlayerID, string InstanceID, string NetworkID, string GameID);

    PaymentPackage[] PaymentPackages { get; set; }

    IGamePaymentPackage[] GamePaymentPackages { get; }

	void BuyProduct(string productId);

    IGamePaymentPackage GetSpecialShopItemForOffer(OfferDescriptionVO offerDescription, long playerLtv);

}
