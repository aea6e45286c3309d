/*
 * Public-field record of a tutorial step, optionally linked to the previous step's record.
 */
using Match3.Candy.Features.Tutorial.Data;

public class TrackTutorialStateVO
{
    public int Level;
    public int Step;
    public TutorialSequenceState State;
    public TrackTutorialStateVO PreviousTutorialStateVo;

	public TrackTutorialStateVO ()
	{

    }
}
