using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

/// <summary>
/// Takes the player's taps on the board: a tap on a column and row is handed to the mediator.
/// </summary>
public class BoardInputView : View
{
	public Signal<Point> TapSignal = new Signal<Point>();

	public void Tap(int column, int row)
	{
		TapSignal.Dispatch(new Point(column, row));
	}
}
