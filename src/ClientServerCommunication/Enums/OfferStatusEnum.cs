/// <summary>
/// Offer states with explicit values 0, 1 and 2.
/// </summary>
public enum OfferStatusEnum
{
    STARTED = 0,
    RUNNING = 1,
    FINISHED = 2,
}
