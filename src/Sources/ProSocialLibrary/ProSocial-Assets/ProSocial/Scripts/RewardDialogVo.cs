/*
 * Data for one reward dialog: its type, count, an unlimited flag and an OnComplete action.
 */
using System;

/// <summary>
/// Reward Dialog vo
/// </summary>
public class RewardDialogVo
{
    #region Fields

    public RewardDialogType RewardDialogType;

    public int RewardCount;

    public Boolean RewardCountInfinity;

    public Action OnComplete;

    #endregion
}
