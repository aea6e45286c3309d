/*
 * Three fixed property sets that name the open and close sounds for UI elements: one for floaters,
 * one for menu-style windows, and a silent variant that returns string.Empty for both.
 */
using Com.ElroRia.CasualUI;

public class UIFloaterPropertyVO : IUIPropertiesVO
{
	public string OpenSound  	{ get { return "UI_MessageGenericOpen"; } }
	
	public string CloseSound 	{ get { return "UI_MessageGenericClose"; } }
}

public class UISilentPropertyVO : IUIPropertiesVO
{
	public string OpenSound  	{ get { return string.Empty; } }
	
	public string CloseSound 	{ get { return string.Empty; } }
}

public class UIWindowPropertyVO : IUIPropertiesVO
{
	public string OpenSound  	{ get { return "UI_MenuOpen"; } }
	
	public string CloseSound 	{ get { return "UI_MenuClose"; } }
}
