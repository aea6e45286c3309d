using System.Collections;
using Com.ElroRia.CasualUI;
using strange.extensions.command.impl;
using UnityEngine;

/// <summary>
/// Shows the reward dialog.
/// </summary>
public class ShowRewardDialogCommand : Command
{

    [Inject]
    public RewardDialogVo RewardDialogVo { get; set; }

    #region Public Methods

    /// <summary>
    /// Executes this instance.
    /// </summary>
    public override void Execute()
    {
        // A Command cannot yield, so the one-frame wait runs on CoroutineHelper.
        CoroutineHelper.Start(ShowRewardDialog());
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Opens the reward dialog and passes the reward to its mediator
    /// </summary>
    /// <returns>The reward dialog routine.</returns>
    private IEnumerator ShowRewardDialog()
    {
        var dialog = new OpenDialogVO("RewardDialog");
        var dialoGo = CasualUIManager.Instance.CreateWindowFromDescriptor(dialog, true);

        // The mediator is looked up one frame after the window is created. The window must contain
        // a RewardDialogMediator.
        yield return null;
        RewardDialogMediator dialogMediator = dialoGo.GetComponentInChildren<RewardDialogMediator>();

        dialogMediator.SetReward(this.RewardDialogVo);
    }

    #endregion
}
