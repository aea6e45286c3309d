/*
 * Properties object for a booster purchase dialog. It carries the booster and pre-booster types
 * chosen by its creator and returns fixed sound names, "UI_MenuOpen" and "UI_MenuClose", which
 * ConfigCasualUICommand's window listeners dispatch on open and close.
 */
using UnityEngine;
using Com.ElroRia.CasualUI;

/// <summary>
/// Purchase booster dialog value object.
/// </summary>
class PurchaseBoosterDialogVO: IUIPropertiesVO
{
    private BoosterTypeEnum _boosterType;
    private PreBoosterTypeEnum _preBoosterType;
    
    /// <summary>
    /// Both types default to None, so passing only a booster type leaves PreBoosterType at None.
    /// </summary>
    public PurchaseBoosterDialogVO(BoosterTypeEnum type = BoosterTypeEnum.None , PreBoosterTypeEnum preBoosterType = PreBoosterTypeEnum.None)
    {
        _boosterType = type;
        _preBoosterType = preBoosterType;
    }

    public string OpenSound
    {
        get
        {
            return "UI_MenuOpen";
        }
    }
    public string CloseSound
    {
        get
        {
            return "UI_MenuClose";
        }
    }
    

    public BoosterTypeEnum BoosterType
    {
        get
        {
            return _boosterType;
        }
    }

    public PreBoosterTypeEnum PreBoosterType
    {
        get
        {
            return _preBoosterType;
        }
    }
}
