/// <summary>
/// Holds the texts for an error dialog. The title and button text may stay null, so the mediator
/// can fall back to its default keys.
/// </summary>
public class ErrorMessageVO
{
	public string Title;
	public string Message;
	public string ButtonText;

	public ErrorMessageVO(string message, string title = null, string buttonText = null)
	{
		Message = message;
		Title = title;
		ButtonText = buttonText;
	}
}
