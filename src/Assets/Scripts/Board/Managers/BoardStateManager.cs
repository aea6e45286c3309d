/*
 * Drives the board's state machine on each update. The board becomes Idle once it is in a state
 * before Idle, gravity reports no movement, and no retain holds Idle back. While Idle, goals are
 * checked once after each non-idle period: a fulfilled goal starts the last hurrah, a failed one
 * sets Lost, and a completed last hurrah sets Won. Gravity leaving idle forces Settling.
 * Initialize and Destroy hook and unhook the gravity event and must be called in pairs.
 */
using System;
using strange.extensions.signal.impl;

public class BoardStateManager : IBoardStateManager, IUpdatable
{
	[Inject]
	public BoardDataModel BoardDataModel { get; set; }
	[Inject]
	public IBoardGravitySystem BoardGravitySystem { get; set; }
	[Inject]
	public IGoalsTracker GoalsTracker { get; set; }
	[Inject]
	public BoardStateChangedSignal BoardStateChangedSignal { get; set; }
	[Inject]
	public ILastHurrah LastHurrah { get; set; }
	[Inject]
	public BoardSettledSignal BoardSettledSignal { get; set; }

	public bool Disabled 
	{ 
		get; 
		set; 
	}

	private BoardStateEnum _currentState;

	// The IDLE state will only be unlocked when this variable is 0
	private int _idleRetainCount = 0;

	// The RetainCount Array will keep the count of how many
	// other states are objecting the board to stay in that state
	private readonly int[] _retainCount = new int[10];

	public BoardStateEnum CurrentState
	{
		get { return _currentState; }
		set 
		{
			// Assigning the current state again does nothing, so the signals fire only on real
			// changes. Leaving Idle marks goals for reevaluation.
			if (value != _currentState)
			{
				if (_currentState == BoardStateEnum.Idle)
				{
					ReevaluateGoals = true;
				}

                if (value == BoardStateEnum.Idle && _currentState == BoardStateEnum.Settling)
				{
					BoardSettledSignal.Dispatch();
				}

				_currentState = value;
				// Player input is enabled only while the board is Idle.
				BoardDataModel.InteractionEnabled = _currentState == BoardStateEnum.Idle;
				BoardStateChangedSignal.Dispatch(_currentState);
			}
		}
	}

	public bool IdleConditionsMet
	{
		get
		{
			// This relies on enum order: a state ordered at or after Idle is never moved back to
			// Idle by this check.
			return CurrentState < BoardStateEnum.Idle 
				&& BoardGravitySystem.Idle //No parts are moving
				&& _idleRetainCount <= 0 //No state is blocking the idle
				;
		}
	}

	public bool ReevaluateGoals { get; set; }

	public void Retain(BoardStateEnum state)
	{
		// Retaining a state ordered before Idle also blocks Idle. The enum value is used as the
		// array index, so it must stay below 10.
		if (state < BoardStateEnum.Idle) _idleRetainCount += 1;
		_retainCount[(int)state] += 1;
	}
 
	public void Release(BoardStateEnum state)
	{
		// Both counts are clamped at zero, so an unmatched Release cannot let a later Retain go
		// uncounted.
		if (state < BoardStateEnum.Idle) _idleRetainCount = Math.Max(0, _idleRetainCount - 1);
		_retainCount[(int)state] = Math.Max(0, _retainCount[(int)state] - 1);
	}

	public int GetRetainCount(BoardStateEnum state)
	{
		return _retainCount[(int)state];
	}

	public void Initialize()
	{
		BoardGravitySystem.OnIdleStateChanged += OnGravityStateChanged;
	}

	public void Destroy()
	{
		BoardGravitySystem.OnIdleStateChanged -= OnGravityStateChanged;
	}

	public void Update(float deltaTime)
	{
		// Idle is entered first, so the checks below can act in the same update.
		if (IdleConditionsMet)
		{
			CurrentState = BoardStateEnum.Idle;
		}

		if (CurrentState == BoardStateEnum.Idle)
		{
			if (LastHurrah.State == LastHurrahStateEnum.Complete)
			{
				CurrentState = BoardStateEnum.Won;
			}
			else if (LastHurrah.State == LastHurrahStateEnum.NotPlaying && ReevaluateGoals)
			{
				var goalStatus = GoalsTracker.GetGoalsStatus();
				// The flag is cleared before acting, so each idle period checks goals once. For
				// example, a move leaves Idle and sets the flag, and the next Idle runs a single
				// check.
				ReevaluateGoals = false;
				if (goalStatus == GoalStatus.Fullfilled)
				{
					LastHurrah.Play();
				}
				else if (goalStatus == GoalStatus.Failed)
				{
					CurrentState = BoardStateEnum.Lost;
				}
			}
		}
	}

	private void OnGravityStateChanged(bool idle)
	{
		if (!idle)
		{
			CurrentState = BoardStateEnum.Settling;
		}
	}
}
