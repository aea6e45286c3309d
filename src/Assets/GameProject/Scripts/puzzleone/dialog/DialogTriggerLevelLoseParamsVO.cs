/// <summary>
/// Trigger parameter for level_lose dialogs; Equals matches only another lose parameter with an
/// equal lose count, and returns false for null.
/// </summary>
public class DialogTriggerLevelLoseParamsVO : IDialogTriggerParamsVO
{
    private int loseCount;

    public DialogTriggerLevelLoseParamsVO(int loseCount)
    {
        this.loseCount = loseCount;
    }

    public bool Equals(IDialogTriggerParamsVO param)
    {
        if (param is DialogTriggerLevelLoseParamsVO)
        {
            return (param as DialogTriggerLevelLoseParamsVO).loseCount == this.loseCount;
        }

        return false;
    }
}
