using UnityEngine;

using com.elroria.ggLog;

using Com.ElroRia.CasualUI;

namespace Com.ElroRia.CasualUI
{
    /// <summary>
    /// Static helpers for instantiating prefabs and finding components; lookups cover the object
    /// itself and its active descendants.
    /// </summary>
    public class GameObjectUtils
    {
        public static GameObject InstantiateGameObject(Object resource, string nameInstance = null)
        {
            Object instance = UnityEngine.Object.Instantiate(resource);
            GameObject instanceGO = instance as GameObject;
            // An asset that is not a GameObject yields null here, so callers must handle a null
            // return.
            if (instanceGO == null)
            {
                GGLog.LogWarning("Loaded prefab is not GameObject: " + instance.name, LogMessageType.UI_SYSTEM);
                return null;
            }

            // Set window's name to match its class
            if (string.IsNullOrEmpty(nameInstance))
            {
                // Overwriting the name drops the "(Clone)" suffix Unity adds, so a prefab
                // "ShopWindow" gives an instance named "ShopWindow".
                instanceGO.name = resource.name;
            }
            else
            {
                instanceGO.name = nameInstance;
            }

            return instanceGO;
        }

        public static GameObject InstantiateGameObjectFromPrefabPath(string path, string nameInstance = null)
        {
            // The path is relative to a Resources folder and has no file extension; Resources.Load
            // returns null when nothing is found.
            Object prefab = Resources.Load(path);
            return InstantiateGameObject(prefab, nameInstance);
        }

        public static bool ExistComponent<T>(GameObject obj, out T component)
        {
            T[] components;
            bool exist = ExistComponents(obj, out components);

            // With no match, component is default(T) and the method returns false.
            if (components.Length > 0)
            {
                component = components[0];
            }
            else
            {
                component = default(T);
            }

            return exist;
        }

        public static bool ExistComponents<T>(GameObject obj, out T[] components)
        {
            components = FindComponents<T>(obj);

            return components.Length > 0;
        }

        /// <summary>
        /// Returns first component found in the given game object of type TcomponentType
        /// </summary>
        /// <typeparam name="TcomponentType">type of component to search for</typeparam>
        /// <param name="obj">>component parent gameObject</param>
        /// <returns></returns>
        public static T FindComponent<T>(GameObject obj)
        {
            T[] components = FindComponents<T>(obj);
            // Several matches only warn; the first one in hierarchy order is returned.
            if (components.Length > 1)
            {
                GGLog.LogWarning("More than 1 component of the same type!", LogMessageType.UI_SYSTEM);
            }
            else if (components.Length < 1)
            {
                GGLog.LogError("There is no components of that type!", LogMessageType.UI_SYSTEM);
                return default(T);
            }

            return components[0];
        }

        /// <summary>
        /// Returns all components of type TcomponentType present in the given gameObject
        /// </summary>
        /// <typeparam name="TcomponentType">type of component to search for</typeparam>
        /// <param name="obj">component parent gameObject</param>
        /// <returns></returns>
        public static T[] FindComponents<T>(GameObject obj)
        {
            // This overload skips inactive children and returns an empty array, not null, when
            // nothing matches.
            T[] components = obj.GetComponentsInChildren<T>();
            return components;
        }

        /// <summary>
        /// Returns first component of type TComponentType found on the whole scene.
        /// </summary>
        /// <typeparam name="TComponentType">type of component to search for</typeparam>
        /// <returns></returns>
        public static T FindComponentInScene<T>()
        {
            T comp;
            comp = default(T);
            // Only active GameObjects are searched, in no set order, each together with its
            // children, so the match may sit on a descendant.
            object[] obj = GameObject.FindObjectsOfType(typeof(GameObject));
            foreach (object o in obj)
            {
                GameObject g = (GameObject)o;
                comp = g.GetComponentInChildren<T>();
                if (comp != null)
                    break;
            }
            return comp;
        }

        /// <summary>
        /// Destroy all child objects for given parent
        /// </summary>
        /// <param name="parent"></param>
        public static void ClearChildren(Transform parent)
        {
            if (parent != null)
            {
                foreach (Transform child in parent)
                {
                    // Destroy is deferred to the end of the frame, so the children stay enumerable
                    // while this loop runs.
                    GameObject.Destroy(child.gameObject);
                }
            }
        }
    }
}
