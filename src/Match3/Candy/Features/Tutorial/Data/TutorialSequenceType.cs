/*
 * Step kinds; ShowMessage opens a dialog, WaitValidMoves counts board settles, and None finishes
 * at once.
 */
namespace Match3.Candy.Features.Tutorial.Data
{
    public enum TutorialSequenceType
    {
        None,
        ShowMessage,
        WaitValidMoves,
    }
}
