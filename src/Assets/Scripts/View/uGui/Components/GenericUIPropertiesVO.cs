/*
 * Supplies fixed menu open and close sound names to the dialogs built with it.
 */
using Com.ElroRia.CasualUI;

public class GenericUIPropertiesVO : IUIPropertiesVO
{
    public string OpenSound { get { return "UI_MenuOpen"; } }
    public string CloseSound { get { return "UI_MenuClose"; } }
}
