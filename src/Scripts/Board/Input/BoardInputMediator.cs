using strange.extensions.mediation.impl;

public class BoardInputMediator : Mediator
{
	[Inject]
	public BoardInputView View { get; set; }

	[Inject]
	public TapOnBoardSignal TapOnBoardSignal { get; set; }

	public override void OnRegister()
	{
		View.TapSignal.AddListener(OnTap);
	}

	public override void OnRemove()
	{
		View.TapSignal.RemoveListener(OnTap);
	}

	private void OnTap(Point position)
	{
		TapOnBoardSignal.Dispatch(position);
	}
}
