// Names of the Board scene GameObjects that BoardContext binds for injection.
public enum BoardElement
{
	EntityContainer
}
