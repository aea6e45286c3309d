using System;
using System.Collections.Generic;

/// <summary>
/// Maps enum-like ids to concrete types and creates instances through Activator.
/// </summary>
internal abstract class GenericFactory<T> where T : struct, IConvertible, IComparable
{
    private Dictionary<T, Type> _dictionary;
    private Type _type;

	public GenericFactory (Type type)
	{
		_dictionary = new Dictionary<T, Type>();
		_type = type;
	}

	/// <summary>
	/// Returns null when the id is not registered or when the created object is not a K. Activator
	/// throws if no constructor matches args.
	/// </summary>
	public K GetProduct<K>(T id, params object[] args) where K : class
    {
		if ( _dictionary.ContainsKey(id) )
			return Activator.CreateInstance(_dictionary[id], args) as K;

		return null;
	}
	
	/// <summary>
	/// Registers a type of product with the Factory
	/// </summary>
	/// <param name="id">A unique id for the product that is being registered</param>
	/// <param name="type">A System.Type that has the same interface or base class as the type passed into the constructor of the factory</param>
	public void RegisterProductType(T id, Type type)
    {
		if ( type.IsInterface || type.IsAbstract )
			throw new ArgumentException(string.Format("Registered type, {0}, is interface or abstract and cannot be registered", type));

		if ( _type.IsAssignableFrom(type) )
		{
			// Dictionary.Add throws on a duplicate id, so each id can be registered only once.
			_dictionary.Add(id, type);
		}
		else
			throw new ArgumentException(string.Format("Registered type, {0}, was not assignable from {1}", type, _type));
	}

	public void RegisterProductType(Enum id, Type type)
	{
		// Converts the enum to T, for example an enum member with value 3 becomes 3 when T is int.
		RegisterProductType((T)Convert.ChangeType(id, typeof(T)), type);
	}
}
