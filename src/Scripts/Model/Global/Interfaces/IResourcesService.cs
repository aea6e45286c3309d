/*
 * Loads Unity assets of a given type by path, with a cache that can be cleared.
 */
using UnityEngine;

public interface IResourcesService
{
	T Get<T>(string pathAndFilename) where T : Object;

	void ClearCache();
}
