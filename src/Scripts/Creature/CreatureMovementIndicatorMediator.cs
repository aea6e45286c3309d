/*
 * Keeps the creature's movement indicator in step with game state. Signals don't redraw it
 * directly; they arm a frame countdown, and Update recomputes the indicator when it reaches zero,
 * so several requests in the same frame collapse into one redraw. The indicator has data only
 * while the creature is charged and not moving and interaction is enabled. Starting a move clears
 * it at once.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class CreatureMovementIndicatorMediator : Mediator
{
	private bool _creatureCurrentlyMoving = false;
	/// <summary>
	/// -1 means no refresh is pending. A value n ≥ 0 triggers a refresh on the (n+1)th following
	/// Update.
	/// </summary>
	private int _updateMovementInidicatorFramesDelay = -1;


	[Inject]
	public CreatureMovementIndicatorView View { get; set; }

	[Inject]
	public CreatureCollectedStarsSignal CreatureCollectedStarsSignal { get; set; }

	[Inject]
	public CreatureStartedMovingSignal CreatureStartedMovingSignal { get; set; }

	[Inject]
	public CreatureArrivedSignal CreatureArrivedSignal { get; set; }
	
	[Inject]
	public BoardDataModel BoardDataModel { get; set; }

	[Inject]
	public ICreatureManager CreatureManager { get; set; }

	[Inject]
	public InteractionEnabledChangedSignal InteractionEnabledChangedSignal { get; set; }

	public override void OnRegister ()
	{
		CreatureCollectedStarsSignal.AddListener (OnCollectedStarsSignal);
		CreatureStartedMovingSignal.AddListener (OnCreatureStartMovingSignal);
		CreatureArrivedSignal.AddListener (OnCreatureArrived);
		InteractionEnabledChangedSignal.AddListener (OnInteractionEnabledChanged);

		CreatureMovementIndicatorView.MovementIndicatorData movementIndicatorData = null;

		if(CreatureManager.Charged)
		{
            movementIndicatorData = GetMovementIndicatorData();
		}

		// Draws once on register without the countdown. The data is null unless the creature is
		// already charged, not moving, and interaction is enabled.
		View.UpdateMovementInidicator (movementIndicatorData);
	}

	public override void OnRemove ()
	{
		CreatureCollectedStarsSignal.RemoveListener (OnCollectedStarsSignal);
		CreatureStartedMovingSignal.RemoveListener (OnCreatureStartMovingSignal);
		CreatureArrivedSignal.RemoveListener (OnCreatureArrived);
		InteractionEnabledChangedSignal.RemoveListener (OnInteractionEnabledChanged);
	}

	private void OnInteractionEnabledChanged(bool interactionEnabled)
	{
		UpdateMovementInidicator ();
	}

	private void OnCollectedStarsSignal(int starCount)
	{
		UpdateMovementInidicator ();
	}
	
	private void OnCreatureStartMovingSignal(BoardDirectionEnum direction, int count, bool destroy)
	{
		_creatureCurrentlyMoving = true;
		// Clears the indicator immediately and sets the moving flag, so GetMovementIndicatorData
		// returns null until arrival.
		View.UpdateMovementInidicator (null);
	}
	
	private void OnCreatureArrived()
	{
		_creatureCurrentlyMoving = false;
		// After arrival, a refresh is scheduled only if the creature is still charged.
		if (CreatureManager.Charged)
		{
			UpdateMovementInidicator ();
		}
	}

	/// <summary>
	/// Only arms the countdown, and a later call before it fires overwrites it. With the default of
	/// 1, the next Update lowers it to 0 and the one after redraws.
	/// </summary>
	public void UpdateMovementInidicator(int framesDelay = 1)
	{
		_updateMovementInidicatorFramesDelay = framesDelay;
	}

	public CreatureMovementIndicatorView.MovementIndicatorData GetMovementIndicatorData()
	{
		CreatureMovementIndicatorView.MovementIndicatorData movementIndicatorData = null;
		if ( !_creatureCurrentlyMoving && BoardDataModel.InteractionEnabled && CreatureManager.Charged)
		{
			int movesPossibleToRight    = CreatureManager.MovesPossibleTo(Point.Right);
			int movesPossibleToTop      = CreatureManager.MovesPossibleTo(Point.Top);
			int movesPossibleToLeft     = CreatureManager.MovesPossibleTo(Point.Left);
			int movesPossibleToBottom   = CreatureManager.MovesPossibleTo(Point.Bottom);
			
			// Up takes the count toward Point.Bottom and Down takes the count toward Point.Top;
			// left and right map directly.
			movementIndicatorData = new CreatureMovementIndicatorView.MovementIndicatorData(){
				Right = movesPossibleToRight,
				Up    = movesPossibleToBottom,
				Left  = movesPossibleToLeft,
				Down  = movesPossibleToTop
			};
		}
		return movementIndicatorData;
	}

	void Update()
	{
		// Redraws at zero, then the decrement below moves it to -1, which stops further redraws
		// until the countdown is armed again.
		if (_updateMovementInidicatorFramesDelay == 0) {
			View.UpdateMovementInidicator(GetMovementIndicatorData());
		}
		if (_updateMovementInidicatorFramesDelay >= 0) {
			_updateMovementInidicatorFramesDelay--;
		}
	}
}
