/*
 * Path strings for window content, goal images and icons. ConfigCasualUICommand passes the dialog
 * and floater entries to SetContentFromPrefabPath, so each value must match a prefab location, and
 * changing a value moves which prefab a window shows.
 */
using UnityEngine;

public class UIContent
{
    //Basic Windows
    public const string TextFloater                 = "UI/Content/TextFloater";
    /// <summary>
    /// These two content paths pair with the objective and out-of-moves floaters; LastHurrahImage
    /// and ShuffleImage fill the two image floaters.
    /// </summary>
    public const string ObjectiveFloaterMessage     = "UI/Content/ObjectiveFloaterMessage";
    public const string OutOfMovesFloaterMessage    = "UI/Content/OutOfMovesFloaterMessage";

    public const string FloaterMessage              = "UI/Content/FloaterMessage";
    public const string LastHurrahImage             = "UI/Content/LastHurrahImage";
    public const string ShuffleImage                = "UI/Content/ShuffleImage";
    public const string StartDialog                 = "UI/Content/StartDialog";
    public const string TutorialDialog              = "UI/Content/TutorialDialog";

    public const string ErrorDialog                 = "UI/Content/ErrorDialog";
    public const string UpdateDialog                = "UI/Content/UpdateDialog";
    public const string LoseDialog                  = "UI/Content/LoseDialog";
    public const string WinDialog                   = "UI/Content/WinDialog";
    public const string SettingsDialog              = "UI/Content/SettingsDialog";
    public const string CloseAppDialog              = "UI/Content/CloseAppDialog";
    public const string WelcomeScreenDialog         = "UI/Content/WelcomeScreenDialog";
	/// <summary>
	/// The shop content sits in a Shop subfolder under UI/Content.
	/// </summary>
	public const string ShopScroll                  = "UI/Content/Shop/ShopScroll";
	public const string PurchaseDialog              = "UI/Content/Shop/PurchaseDialog";
	public const string FacebookFriends				= "UI/Content/FacebookFriendsDialog";
	/// <summary>
	/// From here, several paths use a Dialogs root with topic folders instead of UI/Content.
	/// </summary>
	public const string ConnectionLostDialog		= "Dialogs/Server/ConnectionLostDialog";
	public const string FacebookConnectionDialog	= "Dialogs/Facebook/FacebookConnectionDialog";
	public const string GetLivesDialog				= "Dialogs/Lives/GetLivesDialog";
	public const string CrossPromotionDialog		= "UI/Content/CrossPromotionDialog";
	public const string RewardDialog		        = "UI/Content/RewardDialog";
	public const string SuggestAppRatingDialog      = "Dialogs/AppRating/SuggestAppRatingDialog";
	public const string ThanksForVotingDialog       = "Dialogs/AppRating/ThanksForVotingDialog";
    public const string BoosterPurchaseMultipackageDialog   = "Dialogs/Booster/BoosterPurchaseMultipackageDialog";
    public const string StarterPackageDialog        = "Dialogs/Offers/StarterPackageDialog";

    // Goals
    public const string BeetleGoalImage             = "UI/Goals/Images/icon_collect";
    /// <summary>
    /// The four goal images are gathered in ObjectiveImages below.
    /// </summary>
    public const string EatGoalImage                = "UI/Goals/Images/eat_mode_blocker";
    public const string OrbGoalImage                = "UI/Goals/Images/connect_open";
    public const string SwirlGoalImage              = "UI/Goals/Images/swirl_icon_objectives";

    /// <summary>
    /// The order is Beetle, Eat, Orb, Swirl, so index 2 gives "UI/Goals/Images/connect_open", and
    /// reordering changes which image an index selects. The field is readonly but its elements can
    /// still be reassigned at runtime.
    /// </summary>
    public static readonly string[] ObjectiveImages =
    {
        UIContent.BeetleGoalImage, UIContent.EatGoalImage, UIContent.OrbGoalImage, UIContent.SwirlGoalImage
    };

    // Icons
    public const string MusicOn    = "UI/Icons/icon_music_on";
    /// <summary>
    /// On and off icon paths come in pairs for music, sound and Facebook.
    /// </summary>
    public const string MusicOff    = "UI/Icons/icon_music_off";
    public const string SoundOn    = "UI/Icons/icon_sound_on";
    public const string SoundOff    = "UI/Icons/icon_sound_off";
    public const string FacebookOn = "UI/Icons/icon_facebook_on";
    public const string FacebookOff = "UI/Icons/icon_facebook_off";
    
    /// <summary>
    /// TutorialAnimalImage is a bare name, not a folder path like its neighbours.
    /// </summary>
    public const string TutorialAnimalImage         = "AnimalImage";
    public const string CreatureDataPath            = "UI/CreatureData";
}
