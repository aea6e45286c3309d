/// <summary>
/// Implement this interface on classes that need the update loop
/// </summary>
public interface IUpdatable
{
	void Initialize();
	void Destroy();
    bool Disabled { get; set; }
	/// <summary>
	/// Elapsed time comes in as deltaTime, so implementers need not read a clock.
	/// </summary>
	void Update(float deltaTime);
}
