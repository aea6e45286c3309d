using UnityEngine;

namespace Core.Commons.Util
{
    public static class ScriptableObjectUtil
    {
        /// <summary>
        /// The settings asset of that name in Resources; a fresh default instance when the build has none.
        /// </summary>
        public static T Get<T>(string resourceName) where T : ScriptableObject
        {
            T asset = Resources.Load<T>(resourceName);
            if (asset == null)
            {
                asset = ScriptableObject.CreateInstance<T>();
            }
            return asset;
        }
    }
}
