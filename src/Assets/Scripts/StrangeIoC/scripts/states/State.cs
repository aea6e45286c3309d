using System;

internal class State<T> where T : struct, IConvertible, IComparable
{
	private T _stateType;
	private StackStateMachine<T> _stateMachine;

	public State(T stateType, StackStateMachine<T> stateMachine)
	{
		_stateType = stateType;
		_stateMachine = stateMachine;
	}

	public T StateType { get { return _stateType; } }

	public virtual void Enter()
	{
	}

	public virtual void Exit()
	{
	}

	public virtual void Suspend()
	{
	}

	public virtual void Resume()
	{
	}

	public virtual void Update()
	{
	}

	public virtual bool IsReady()
	{
		return true;
	}

	protected void Push(T stateType)
	{
		_stateMachine.Push(stateType);
	}

	protected void Pop()
	{
		_stateMachine.Pop(true);
	}

	protected void ReplacePeek(T stateType)
	{
		_stateMachine.ReplacePeek(stateType);
	}
}
