/*
 * Enumerates keys for data attached to network messages, numbered implicitly from zero in
 * declaration order.
 */
using UnityEngine;

public enum NetworkAttachments
{
    /// <summary>
    /// Later members take 1, 2, 3 and so on, so inserting or reordering a member shifts every value
    /// after it.
    /// </summary>
    OfflineCommands = 0,
    LevelOrder,
    LevelScore,
    LevelStars,
    LevelResult,
    PelsaliaPlayerCredentials,
    VersionCheckUpdateMandatory,
    PaymentPackages,
    Error_InvalidSessionID,
    Error_NetworkConnectionError,
    Error_IncorrectVersion,
    IngameFriendIds,
    PuzzlerMessageIdentifiers,
    ExternalPlatformCredential,
    PuzzlerMessage,
    BundleId,
    BoosterId,
    UseDiscountedPrice,
    PrivateOffers,
    XPromoInfo,
    HardCurrencyAmount,
}
