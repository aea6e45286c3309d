/*
 * Names of window frame and button templates. ConfigCasualUICommand passes frame names to
 * SetTemplateName or CreateFloaterDescriptor, and button names to ActionDesc.TemplateName. Every
 * value equals its field name.
 */
using UnityEngine;

class UITemplate
{
    public const string Floater                             = "Floater";
    public const string TextFloater                         = "TextFloater";
    public const string ObjectiveFloater                    = "ObjectiveFloater";
    public const string ImageFloater                        = "ImageFloater";
    public const string OutOfMovesFloater                   = "OutOfMovesFloater";
    public const string TutorialDialog                      = "TutorialDialog";
    /// <summary>
    /// GenericDialog is the frame CreateDialogDescriptor assigns before a caller may replace it.
    /// </summary>
    public const string GenericDialog                       = "GenericDialog";
	public const string FriendSelectorDialog				= "FriendSelectorDialog";
    public const string HighscoreDialog                     = "HighscoreDialog";
    /// <summary>
    /// SmallDialog is the frame most dialogs switch to, including the shop, error, settings and
    /// connection dialogs.
    /// </summary>
    public const string SmallDialog                         = "SmallDialog";
    public const string SpecialOfferDialog                  = "SpecialOfferDialog";
    public const string WelcomeScreenDialog                 = "WelcomeScreenDialog";
    public const string StarterPackage                      = "StarterPackage";
    public const string SmallDialogStarterPackage           = "SmallDialogStarterPackage";

    /// <summary>
    /// From here on are button templates. GreenButton is the most used, and BlueButton usually sits
    /// beside it as the second option.
    /// </summary>
    public const string GreenButton                         = "GreenButton";
    public const string BlueButton                          = "BlueButton";
    public const string IconButtonBlue                      = "IconButtonBlue";
    public const string CloseAppButton                      = "CloseAppButton";
    public const string WelcomeFacebookButton               = "WelcomeFacebookButton";
    public const string WelcomePlayButton                   = "WelcomePlayButton";
    public const string ActionShareToggle                   = "ActionShareToggle";
	public const string BlueConnectButton					= "BlueConnectButton";
	public const string ActionBuyButton						= "ActionBuyButton";
}
