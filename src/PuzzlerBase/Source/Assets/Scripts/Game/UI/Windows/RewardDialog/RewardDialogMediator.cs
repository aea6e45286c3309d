/*
 * Fills the reward dialog from a RewardDialogVo and, when the view's continue event fires, runs
 * the reward's OnComplete callback. SetReward must be called first for Continue to do anything.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class RewardDialogMediator : Mediator
{
	[Inject]
	public RewardDialogView View { get; set; }

	private RewardDialogVo _reward;

	public override void OnRegister()
	{
		View.OnContinuePressed.AddListener(OnContinue);
	}

	public override void OnRemove()
	{
		View.OnContinuePressed.RemoveListener(OnContinue);
	}

	public void OnContinue()
	{
		if(_reward != null && _reward.OnComplete != null)
			_reward.OnComplete.Invoke();
	}

	public void SetReward(RewardDialogVo reward)
	{
		_reward = reward;

		RewardDialogData RewardDialogData = null;
		// Only the Facebook incentive type is looked up. Any other type leaves the view's texts
		// unchanged, while the reward is still stored for OnContinue.
		switch (reward.RewardDialogType)
		{
			case RewardDialogType.FacebookIncetivize:
				RewardDialogData = RewardConstants.RewardDialogData[reward.RewardDialogType];
				break;
		}

		if (RewardDialogData != null)
		{
			View.SetDialogTitle(Localize.Text(RewardDialogData.DialogTitle));
			View.SetDialogButtonText(Localize.Text(RewardDialogData.DialogButton));
			View.SetReward(Resources.Load<Sprite>(RewardDialogData.ImagePath), Localize.Text(RewardDialogData.RewardTitle), Localize.Text(RewardDialogData.RewardMessage), reward.RewardCount.ToString(), reward.RewardCountInfinity);
		}
	}
}
