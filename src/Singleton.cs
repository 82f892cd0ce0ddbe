using UnityEngine;

/// <summary>
/// The one instance of a plain class, made on first use.
/// </summary>
public class Singleton<T> where T : new()
{
    public static T _instance = new T();
}

/// <summary>
/// The one instance of a MonoBehaviour: the one in the scene, or else a new GameObject made on first use.
/// </summary>
public class Mono_Singleton<T> : MonoBehaviour where T : Mono_Singleton<T>, new()
{
    static T _inst;

    public static T _instance
    {
        get
        {
            if (_inst == null)
            {
                _inst = FindObjectOfType<T>();
                if (_inst == null)
                {
                    _inst = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return _inst;
        }
    }
}
