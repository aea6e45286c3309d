/// <summary>
/// Payment detail kinds with lowercase names, implicitly numbered 0 through 5.
/// </summary>
public enum PaymentDetailTypeEnum
{
    currencyPremium,
    unlimitedLives,
    booster,
    fillLives,
    life,
    none
}
