/************************************************
 * Server states for the an active offer.
 ************************************************/

public class OfferStateConstants
{
    /// <summary>
    /// Each constant's value equals its name. SetOffersDataCommand copies the raw state string into
    /// OfferState without checking it against these values, so an unlisted server state passes
    /// through unchanged.
    /// </summary>
    public const string QUEST_STARTED = "QUEST_STARTED";
    public const string SUCCEEDED = "SUCCEEDED";
    public const string COOLDOWN_AFTER_SUCCEEDED_ITERATION = "COOLDOWN_AFTER_SUCCEEDED_ITERATION";
    public const string PRECONDITION_FAILED = "PRECONDITION_FAILED";
    public const string QUEST_REJECTED = "QUEST_REJECTED";
    public const string QUEST_FAILED = "QUEST_FAILED";
    public const string QUEST_EXPIRED = "QUEST_EXPIRED";
    public const string OFFER_REJECTED = "OFFER_REJECTED";
    public const string OFFER_FAILED = "OFFER_FAILED";
    public const string OFFER_EXPIRED = "OFFER_EXPIRED";
    public const string REWARD_FAILED = "REWARD_FAILED";
    public const string CANCELED = "CANCELED";
}
