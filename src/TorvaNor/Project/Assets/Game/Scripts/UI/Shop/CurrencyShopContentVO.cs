/// <summary>
/// Content for the currency shop, holding a banner value object that starts with no offers.
/// </summary>
public class CurrencyShopContentVO
{
    public CurrencyShopBannerVO BannerVo = new CurrencyShopBannerVO();
}
