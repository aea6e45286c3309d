#region Using Directives

using strange.extensions.signal.impl;

#endregion

/// <summary>
/// Signal for showing Reward dialog
/// </summary>
public class ShowRewardDialogSignal : Signal<RewardDialogVo>
{
}
