/*
 * Action kinds; TutorialSystem.InvokeConditionedActions handles only GiveFreeClientSideBooster.
 */
namespace Match3.Candy.Features.Tutorial.Data
{
    public enum TutorialAction
    {
        Unknown,
        ShowMessage,
        SpawnBooster,
        TapElement,
        GiveFreeClientSideBooster
    }
}
