/// <summary>
/// A component that can be told to reset itself through a single callback.
/// </summary>
public interface IResetComponent
{
	void OnReset();
}
