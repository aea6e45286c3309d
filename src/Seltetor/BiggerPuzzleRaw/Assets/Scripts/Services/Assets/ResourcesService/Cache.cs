using UnityEngine;
using System.Collections.Generic;

public class Cache<T>
{
	private Dictionary<string, T> cache = new Dictionary<string, T>();
	
	public Cache () {

	}

	/// <summary>
	/// A missing key returns default(T), the same as a stored default, so use Contains to tell them
	/// apart.
	/// </summary>
	public T Get(string key)
	{
		if (cache.ContainsKey(key)) {
			return cache[key];
		}
		return default(T);
	}
	
	// Save a key/value pair
	public void Add(string key, T value)
	{
		// Overwrites any existing value for the key instead of throwing.
		cache[key] = value;
	}
	
	// Does a give key have a valid cache value?
	public bool Contains(string key)
	{
		return cache.ContainsKey(key);
	}

    public void Clear()
    {
        cache.Clear();
    }

    public int Count()
    {
        return cache.Count;
    }
}
