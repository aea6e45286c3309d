/*
 * Maps each reward dialog type to an icon resource path and the localization keys for its texts.
 * Only the Facebook incentive type has an entry, so looking up any other type in the dictionary
 * throws.
 */
using System.Collections.Generic;

public class RewardDialogData
{
    public string ImagePath;
    
    public string DialogTitle;
    public string DialogButton;

    public string RewardTitle;
    public string RewardMessage;
}

public static class RewardConstants
{
    public static Dictionary<RewardDialogType, RewardDialogData> RewardDialogData = new Dictionary<RewardDialogType, RewardDialogData>
    { 
        { RewardDialogType.FacebookIncetivize, new RewardDialogData {
            ImagePath = "UI/Icons/Shop/deco_shop_payment_coins",
            DialogTitle = "dialog_facebookIncentivize_title",
            DialogButton = "dialog_facebookIncentivize_button",
            RewardTitle = "dialog_facebookIncentivize_reward",
            RewardMessage = "dialog_facebookIncentivize_desc",
        } }
    };

}
