using System;
using System.Collections.Generic;

internal class StackStateMachine<T> where T : struct, IConvertible, IComparable
{
	private IStateFactory<T> _factory;
	private T _initialState;
	private List<State<T>> _stack = new List<State<T>>();

	public StackStateMachine(IStateFactory<T> factory, T initialState)
	{
		_factory = factory;
		_factory.StackStateMachine = this;
		_initialState = initialState;
	}

	public T CurrentState
	{
		get { return _stack.Count > 0 ? _stack[_stack.Count - 1].StateType : _initialState; }
	}

	public void Update()
	{
		State<T> top = Peek();
		if (top != null && top.IsReady())
		{
			top.Update();
		}
	}

	public bool IsStateOnStack(T stateType)
	{
		return _stack.Exists((x) => { return x.StateType.Equals(stateType); });
	}

	public void Push(T stateType)
	{
		State<T> top = Peek();
		if (top != null)
		{
			top.Suspend();
		}

		State<T> state = _factory.Produce(stateType);
		_stack.Add(state);
		state.Enter();
	}

	public void Pop(bool resume)
	{
		State<T> top = Peek();
		if (top == null)
		{
			return;
		}

		_stack.RemoveAt(_stack.Count - 1);
		top.Exit();

		top = Peek();
		if (resume && top != null)
		{
			top.Resume();
		}
	}

	public void ReplacePeek(T stateType)
	{
		Pop(false);
		State<T> state = _factory.Produce(stateType);
		_stack.Add(state);
		state.Enter();
	}

	private State<T> Peek()
	{
		return _stack.Count > 0 ? _stack[_stack.Count - 1] : null;
	}
}
