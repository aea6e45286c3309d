/*
 * Keeps the Facebook connect button's reward display in step with FacebookIncentivize: on register
 * it shows the bonus while the reward is unclaimed, then follows the status event until removal
 * unsubscribes.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class FacebookIncentivizeButtonMediator : Mediator
{
    [Inject]
    public FacebookIncentivizeButtonView View { get; set; }

    [Inject]
    public FacebookIncentivize FacebookIncentivize { get; set; }

    public override void OnRegister()
    {
        View.UpdateRewardView(!FacebookIncentivize.RewardReceived, PuzzlerGameConstants.MOBILE_CONNECT_BONUS_HC);
        FacebookIncentivize.RewardReceivedStatusChanged += OnRewardReceivedStatusChanged;
    }

    public override void OnRemove()
    {
        FacebookIncentivize.RewardReceivedStatusChanged -= OnRewardReceivedStatusChanged;
    }

    private void OnRewardReceivedStatusChanged(bool rewardReceived)
    {
        View.UpdateRewardView(!rewardReceived, PuzzlerGameConstants.MOBILE_CONNECT_BONUS_HC);
    }
}
