/// <summary>
/// Kinds of updates of the shop model
/// </summary>
public enum ShopModelUpdateEnum
{
    /// <summary>
    /// REGULAR_ITEMS_ADDED is 0, so an unset update kind reads as regular items added.
    /// </summary>
    REGULAR_ITEMS_ADDED = 0,
    SPECIAL_ITEMS_ADDED = 1,
    RESET = 2
}
