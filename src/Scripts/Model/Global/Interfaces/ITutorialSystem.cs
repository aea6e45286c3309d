/// <summary>
/// Updatable tutorial driver that holds the current tutorial, the current sequence and a completion
/// flag.
/// </summary>
public interface ITutorialSystem : IUpdatable{
    TutorialVO CurrentTutorial { get; set;}
    TutorialSequence CurrentSequence { get; }
    bool Complete { get; set; }
}
