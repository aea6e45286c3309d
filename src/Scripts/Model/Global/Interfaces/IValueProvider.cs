/// <summary>
/// Supplies a value of type T whenever it is asked.
/// </summary>
public interface IValueProvider<T>
{
	T GetValue();
}
