/// <summary>
/// Trigger parameter for level_finish dialogs; Equals is true only for another level-finish
/// parameter with the same level ordinal, and false for null.
/// </summary>
public class DialogTriggerLevelFinishParamsVO : IDialogTriggerParamsVO
{
    private int levelOrdinal;

    public DialogTriggerLevelFinishParamsVO(int levelOrdinal)
    {
        this.levelOrdinal = levelOrdinal;
    }

    public bool Equals(IDialogTriggerParamsVO param)
    {
        if (param is DialogTriggerLevelFinishParamsVO)
        {
            return (param as DialogTriggerLevelFinishParamsVO).levelOrdinal == this.levelOrdinal;
        }

        return false;
    }
}
