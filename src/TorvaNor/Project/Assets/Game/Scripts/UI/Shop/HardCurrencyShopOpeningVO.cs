/*
 * Properties for opening the hard currency shop, with fixed open and close sound names and an
 * optional NextDialogVO that the parameterless constructor leaves null.
 */
using Com.ElroRia.CasualUI;

public class HardCurrencyShopOpeningVO : IUIPropertiesVO
{

    public HardCurrencyShopOpeningVO()
    {
    }

    public HardCurrencyShopOpeningVO(OpenDialogVO nextDialogVo)
    {
        NextDialogVO = nextDialogVo;
    }

    public string OpenSound
    {
        get { return "UI_MenuOpen"; }
    }

    public string CloseSound
    {
        get { return "UI_MenuClose"; }
    }

    public OpenDialogVO NextDialogVO
    {
        get;
        set;
    }
}
