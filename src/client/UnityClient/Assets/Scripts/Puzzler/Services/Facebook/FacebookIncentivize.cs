/*
 * Tracks a one-time hard-currency bonus for connecting Facebook. The claimed flag is stored in
 * Preferences as 1 or 0, and every write raises RewardReceivedStatusChanged. AwardReward shows the
 * reward dialog only while the stored flag is unset, and the currency itself is added only when
 * that dialog completes.
 */
using System;
using com.elroria.puzzlerone.common.preferences;
using strange.extensions.context.api;
using UnityEngine;

public class FacebookIncentivize
{

    private const string KEY_REWARD_RECEIVED = "FacebookConnectedRewardReceived";
    public event Action<bool> RewardReceivedStatusChanged;

    [Inject]
    public LevelMapQueue LevelMapQueue { get; set; }

    [Inject]
    public ShowRewardDialogSignal ShowRewardDialogSignal { get; set; }

    [Inject]
    public IPlayerDataModel PlayerDataModel { get; set; }

    public bool RewardReceived
    {
        // A missing key reads as 0, meaning not yet received.
        get { return (Preferences.GetInt(KEY_REWARD_RECEIVED, 0) != 0); }
        set
        {
            Preferences.SetInt(KEY_REWARD_RECEIVED, value ? 1 : 0);
            if (RewardReceivedStatusChanged != null)
            {
                RewardReceivedStatusChanged(value);
            }
        }
    }

    public void AwardReward(Action onComplete = null)
    {
        if (!RewardReceived)
        {
            ShowRewardDialog(onComplete);
            // The flag is set right after the dialog is requested, not when it completes, so a
            // second AwardReward call in the meantime goes straight to onComplete.
            RewardReceived = true;
        } else if (onComplete != null)
        {
            onComplete();
        }
    }

    public void ShowRewardDialog(Action onComplete = null)
    {
        // The flag is neither read nor written here; only AwardReward guards against showing the
        // reward twice.
        ShowRewardDialogSignal.Dispatch(new RewardDialogVo()
                                        { 
                                        RewardDialogType = RewardDialogType.FacebookIncetivize,
                                        RewardCount =  PuzzlerGameConstants.MOBILE_CONNECT_BONUS_HC,
                                        OnComplete = () =>
                                            {
                                            PlayerDataModel.hardcurrency += PuzzlerGameConstants.MOBILE_CONNECT_BONUS_HC;
                                            if (onComplete != null)
                                            {
                                                onComplete();
                                            }
                                            }
                                        });
    }
}
