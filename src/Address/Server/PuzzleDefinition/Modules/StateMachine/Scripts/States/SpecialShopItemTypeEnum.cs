/// <summary>
/// Types of retail shop items
/// </summary>
public enum SpecialShopItemTypeEnum { starter, prime, premium, none }
