/*
 * Names of windows: ConfigCasualUICommand gives each of the 25 constants to a WindowDesc and
 * registers that descriptor with CasualUIManager. Four are floaters on the Floaters layer; the
 * other 21 are dialogs built by CreateDialogDescriptor. The stored string value identifies the
 * window, and several values differ from their field names. For example, NO_SERVER_CONNECTION is
 * "ConnectionLostDialog" and FacebookFriends is "FacebookFriendsDialog".
 */
using UnityEngine;

class UIDescriptor
{
    /// <summary>
    /// OutOfMovesFloater and ObjectiveFloater come from CreateFloaterDescriptor with a blocker.
    /// LastHurrahFloater and ShuffleFloater are built inline with ShowBlocker false.
    /// </summary>
    public const string OutOfMovesFloater           = "OutOfMovesFloater";
    public const string ObjectiveFloater            = "ObjectiveFloater";
    public const string LastHurrahFloater           = "LastHurrahFloater";
    public const string ShuffleFloater              = "ShuffleFloater";
    public const string StartDialog                 = "StartDialog";
    public const string LoseDialog                  = "LoseDialog";
    public const string WinDialog                   = "WinDialog";
    public const string TutorialDialog              = "TutorialDialog";
    public const string SettingsDialog              = "SettingsDialog";
    public const string CloseAppDialog              = "CloseAppDialog";

    public const string ErrorDialog                 = "ErrorDialog";
    public const string UpdateDialog                = "UpdateDialog";
    public const string WelcomeScreenDialog         = "WelcomeScreenDialog";
	public const string ShopDialog                  = "ShopDialog";
	public const string PurchaseDialog              = "PurchaseDialog";

	public const string FacebookFriends				= "FacebookFriendsDialog";

	public const string NO_SERVER_CONNECTION		= "ConnectionLostDialog";
	public const string NO_FACEBOOK_CONNECTION		= "FacebookConnectionDialog";
    public const string BOOSTER_PURCHASE_MULTIPACKAGE  = "BoosterPurchaseMultipackageDialog";
    

    public const string GET_LIVES					= "GetLivesDialog";

	public const string CROSS_PROMOTION				= "CrossPromotionDialog";

	public const string THANKS_FOR_VOTING        	= "ThanksForVotingDialog";
	
	public const string SUGGEST_APP_RATING        	= "SuggestAppRatingDialog";

    public const string RewardDialog    = "RewardDialog";

    public const string OFFERS_STARTER_PACKAGE      = "StarterPackageDialog";
}
