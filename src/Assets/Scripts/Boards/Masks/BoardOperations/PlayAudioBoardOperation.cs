/// <summary>
/// An audio operation whose Execute is empty, so running it changes nothing.
/// </summary>
public class PlayAudioBoardOperation : BoardOperation
{
	public PlayAudioBoardOperation()
		: base()
	{
	}
	
	#region implemented abstract members of BoardOperation

	public override void Execute()
	{
	}

	#endregion
}
