/*
 * A state that takes its members from the registered BoardContext when it is entered. It runs
 * InjectedEnter once on its first Update, and InjectedUpdate on every Update once injected, the
 * first one included. IsReady reports whether injection has happened.
 */
using strange.extensions.context.impl;
using UnityEngine;

class InjectableState : State<GameStates>
{
	private bool _injected = false;
	private bool _injectedEnter = false;

	public InjectableState(GameStates stateType, StackStateMachine<GameStates> stateMachine) : base(stateType, stateMachine)
	{

	}

	public bool IsInjected()
	{
		return _injected;
	}

	public void Inject<T>() where T : CrossContext
	{
		GameStatesManager.GetInstance().Inject<T>(this);
		_injected = true;
	}

	public override void Enter()
	{
		Inject<BoardContext>();
	}

	public override void Update()
	{
		if (!_injectedEnter)
		{
			_injectedEnter = true;
			InjectedEnter();
		}
		if (_injected) 
		{
			InjectedUpdate();
		}
	}

	public virtual void InjectedEnter()
	{

	}

	public virtual void InjectedUpdate()
	{

	}

	public override bool IsReady()
	{
		return _injected;
	}

}
