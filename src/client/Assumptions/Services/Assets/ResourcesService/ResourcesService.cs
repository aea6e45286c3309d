/*
 * Loads Unity Resources by path and caches each non-null result under that path. ClearCache
 * empties the cache, then asks Unity to unload unused assets.
 */
using UnityEngine;

public class ResourcesService : IResourcesService
{
	private Cache<UnityEngine.Object> resourceCache = new Cache<UnityEngine.Object>();

	public ResourcesService () { }

	public T Get<T>(string pathAndFilename) where T : UnityEngine.Object
	{
		if (resourceCache.Contains(pathAndFilename)) {
			return resourceCache.Get(pathAndFilename) as T;
		} else {
			var result = Resources.Load<T>(pathAndFilename);
			// Failed loads are not cached, so a later call for the same path tries again.
			if (result != null) {
				resourceCache.Add(pathAndFilename, result);
				return result;
			}
		}
		return null;
	}

	public void ClearCache()
	{
        resourceCache.Clear();

        Resources.UnloadUnusedAssets();
    }
}
