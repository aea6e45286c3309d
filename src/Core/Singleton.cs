using UnityEngine;

/// <summary>
/// A MonoBehaviour with one instance, made on first use on a GameObject of its own that lives across scenes.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject gameObject = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(gameObject);
                _instance = gameObject.AddComponent<T>();
            }
            return _instance;
        }
    }

    protected virtual void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
}
