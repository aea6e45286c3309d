/// <summary>
/// An operation whose Execute is empty, so running it has no effect.
/// </summary>
public class StopAudioBoardOperation : BoardOperation
{
	public StopAudioBoardOperation()
		: base()
	{
	}
	
	#region implemented abstract members of BoardOperation
	
	public override void Execute()
	{
	}
	
	#endregion
}
