internal class GameStateFactory : IStateFactory<GameStates>
{
	public StackStateMachine<GameStates> StackStateMachine { get; set; }

	public State<GameStates> Produce(GameStates type)
	{
		switch (type)
		{
			case GameStates.Root:
				return new RootState(StackStateMachine);
			case GameStates.SagaMap:
				return new SagaMapState(StackStateMachine);
			case GameStates.Board:
				return new BoardState(StackStateMachine);
			case GameStates.GameObjectives:
				return new ObjectiveState(StackStateMachine);
			case GameStates.WinGame:
				return new WinState(StackStateMachine);
			case GameStates.LoseGame:
				return new LoseState(StackStateMachine);
			default:
				throw new System.ArgumentException("No state for " + type);
		}
	}
}
