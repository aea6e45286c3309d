/*
 * Gathers the string keys for parsing payment package data as constants in one static class. Being
 * const, each value is copied into the code that uses it at compile time, so changing one means
 * rebuilding that code.
 */
using System;

public static class PaymentPackageParsingConstants
{
    public const string PackageName = "packageName";

    /// <summary>
    /// Member name and key text differ here: the key is basePackageName.
    /// </summary>
    public const string OriginalPackageName = "basePackageName";

    public const string Currency1 = "currency1";

    public const string Currency1Regular = "currency1_regular";

    public const string Currency2 = "currency2";

    public const string Currency2Regular = "currency2_regular";

    public const string BonusInPercent = "bonusInPercent";

    public const string Custom = "custom";

    public const string ID = "id";

    public const string Value = "value";

    public const string Amount = "amount";

    public const string Data = "data";

    public const string Additional = "additional";

    // price lable of product
    public const string AdditionalPrice = "price";

    // currency of product price
    public const string AdditionalCurrency = "currency";

    public const string ItemType = "itemType";

    public const string MetaData = "metaData";

    public const string Item = "item";

    public const string Type = "type";
}
