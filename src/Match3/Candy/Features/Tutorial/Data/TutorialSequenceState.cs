/*
 * Tutorial step lifecycle; TutorialSystem starts only NotStarted steps and sets Finished when a
 * step completes.
 */
namespace Match3.Candy.Features.Tutorial.Data
{
    public enum TutorialSequenceState
    {
        NotStarted,
        Started,
        Finished
    }
}
