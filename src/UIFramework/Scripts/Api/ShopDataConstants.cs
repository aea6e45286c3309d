/// <summary>
/// Shared constants for the shop data definition file
/// </summary>
public static class ShopItemsConstants
{
    /// <summary>
    /// The Shop Items Definition File. Not contained in the UI Framework Statics
    /// </summary>
    public const string ShopItemsDefinitionConfigFile = "Config/Definitions/shop_items_definitions";

    /// <summary>
    /// Path to ShopItems Icons
    /// </summary>
    public const string ShopItemsImagePath = "UI/Icons/Shop/";

    /// <summary>
    /// Attribute shop_items
    /// </summary>
    public const string AttrItems = "shop_items";

    /// <summary>
    /// Attribute for Item Ids
    /// </summary>
    public const string AttrId = "id";

    /// <summary>
    /// Attribute for Items name
    /// </summary>
    public const string AttrItem = "item";

    /// <summary>
    /// Attribute for item Image
    /// </summary>
    public const string AttrImage = "image";

    /// <summary>
    /// Attribute for item title
    /// </summary>
    public const string AttrTitle = "title";

    /// <summary>
    /// Generic item name in definition file
    /// </summary>
    public const string ItemGeneric = "generic";

    /// <summary>
    /// Life item name in definition file
    /// </summary>
    public const string ItemLife = "life";

    /// <summary>
    /// Currency item name in definition file
    /// </summary>
    public const string ItemCurrency = "hc";

    /// <summary>
    /// BoosterHammer item name in definition file
    /// </summary>
    public const string ItemBoosterHammer = "hammerBooster";

    /// <summary>
    /// BoosterCross Item name in definition file
    /// </summary>
    public const string ItemBoosterCross = "crossHammerBooster";

    /// <summary>
    /// BoosterCharge Item name in definition file
    /// </summary>
    public const string ItemBoosterCharge = "chargeBooster";

}
