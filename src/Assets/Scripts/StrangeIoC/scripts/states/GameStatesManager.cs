/*
 * Keeps one persistent GameObject that advances a stack-based game state machine every frame and
 * holds the registered StrangeIoC cross contexts. States are pushed, popped or replaced through
 * it. Inject lets a state receive bindings from a context that was registered earlier with
 * AddContext.
 */
using System;
using System.Collections.Generic;

using strange.extensions.context.impl;

using UnityEngine;

class GameStatesManager : MonoBehaviour
{
	private static GameStatesManager _instance = null;
	private List<CrossContext> _contexts;

	private StackStateMachine<GameStates> _stateMachine;
	public GameStates currentState { get { return _stateMachine.CurrentState; } }
	protected StackStateMachine<GameStates> StateMachine { get { return _stateMachine; } }

	public GameStates _initialState = GameStates.Unknown;

	/// <summary>
	/// Adding the component runs Awake at once, which sets the instance and creates the context
	/// list; the state machine is then replaced by a fresh one.
	/// </summary>
	public static GameStatesManager GetInstance()
	{
		if (GameStatesManager._instance == null)
		{
			GameObject singleton = new GameObject();
			singleton.name = "GameStatesManager";
			GameStatesManager._instance = singleton.AddComponent<GameStatesManager>();
			GameStatesManager._instance._stateMachine = new StackStateMachine<GameStates>(new GameStateFactory(), GameStates.Unknown);
			DontDestroyOnLoad(singleton);
		}

		return GameStatesManager._instance;
	}

	private void Awake()
	{
		// A second manager destroys only its own component and leaves its GameObject in place.
		if (_instance == null)
		{
			_contexts = new List<CrossContext>();
			_stateMachine = new StackStateMachine<GameStates>(new GameStateFactory(), GameStates.Unknown);

			_instance = this;
			DontDestroyOnLoad(this);
		}
		else
		{
			Destroy(this);
		}
	}

	private void Start()
	{
		// The start state set in the inspector is pushed once on Start; Unknown means there is
		// none.
		if (_initialState != GameStates.Unknown) 
		{
			Push (_initialState);
		}
	}

	private void Update()
	{
		_stateMachine.Update();
	}

	private void LateUpdate()
	{

	}

	public void Push(GameStates gameStates)
	{
		// A state that is already anywhere on the stack is not pushed again, so a repeated push is
		// ignored.
		if (!_stateMachine.IsStateOnStack(gameStates))
		{
			_stateMachine.Push(gameStates);
		}
	}

	public void Pop()
	{
		_stateMachine.Pop(true);
	}

	public void ReplaceWith(GameStates gameStates)
	{
		_stateMachine.ReplacePeek(gameStates);
	}

	public void AddContext(CrossContext context)
	{
		_contexts.Add(context);
	}

	public void RemoveCotext(CrossContext context)
	{
		_contexts.Remove(context);
	}

	public void Inject<T>(State<GameStates> state) where T : CrossContext
	{
		Type type = typeof(T);
		// Matches the exact runtime type, so a context that subclasses T is not found and the call
		// throws.
		CrossContext context = _contexts.Find((x) => { return x.GetType().Equals(type); });
		if (context != null) 
		{
			context.injectionBinder.injector.Inject(state,false);
		}
		else
		{
			throw new System.Exception("Context not found in GameStateManager!");
		}
	}
}
