/*
 * Three lazy singleton bases. Singleton<T> builds a plain object with new T() and runs Init once.
 * SingletonMono<T> creates a GameObject carrying T and keeps it across scene loads.
 * SingletonScene<T> first searches the loaded scene for a T before creating one. Both
 * MonoBehaviour versions return null once quit has been flagged.
 */
using UnityEngine;

public class Singleton<T> where T : Singleton<T>, new()
{
    private static T _instance = null;
    private static readonly object _lock = new object();

    public static T _Instance
    {
        get
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new T();
                    // Init runs under the lock on first access, so other threads wait until setup
                    // finishes.
                    _instance.Init();
                }
                return _instance;
            }
        }
    }

    /// <summary>
    /// Only clears the static reference, so the next _Instance access builds a fresh object and
    /// calls Init again.
    /// </summary>
    public void Destory()
    {
        lock (_lock)
        {
            _instance = null;
        }
    }

    protected virtual void Init() { }
}

public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;
	private static object _lock = new object();
	/// <summary>
	/// Each closed generic type gets its own copy of these statics, so each T has a separate
	/// instance, lock and quit flag.
	/// </summary>
	private static bool _applicationIsQuitting = false;
	/// <summary>
	/// Access singleton instance through this propriety.
	/// </summary>
	public static T Instance
	{
		get
		{
			if (GetApplicationQuit())
			{
                return null;
			}

			lock (_lock)
			{
				if (null == _instance)
				{
					// Need to create a new GameObject to attach the singleton to.
					var singletonObject = new GameObject();
					_instance = singletonObject.AddComponent<T>();
					singletonObject.name = "(SingletonMono) " + typeof(T);

					if (Application.isPlaying)
					{
						// Make instance persistent.
						DontDestroyOnLoad(singletonObject);
					}
				}

				return _instance;
			}
		}
	}
	public static T _Instance
	{
		get
		{
			return SingletonMono<T>.Instance;
		}
	}
        
	/// <summary>
	/// Destroy is deferred to the end of the frame and does not reset _instance. Afterwards Unity's
	/// overloaded null check treats _instance as null, so Instance would create a new one.
	/// </summary>
	public static void Release()
	{
		if (_instance != null)
			Destroy(_instance.gameObject);
	}
    
	void OnApplicationQuit()
	{
		_applicationIsQuitting = true;
	}

    static bool GetApplicationQuit()
    {
        return _applicationIsQuitting;
    }
}

public class SingletonScene<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;
	private static object _lock = new object();
	private static bool _applicationIsQuitting = false;
	/// <summary>
	/// Access singleton instance through this propriety.
	/// </summary>
	public static T Instance
	{
		get
		{
			if (_applicationIsQuitting)
			{
				Debug.LogWarning("[Singleton] Instance '" + typeof(T) +
				    "' already destroyed on application quit." +
				    " Won't create again - returning null.");
				return null;
			}

			lock (_lock)
			{
				if (null == _instance)
				{
					// Search for existing instance.
					_instance = (T)FindObjectOfType(typeof(T));

					// When more than one T exists, logs an error and returns the one that
					// FindObjectOfType found.
					if (FindObjectsOfType(typeof(T)).Length > 1)
					{
                        Debug.LogError("[Singleton] Something went really wrong \r\n" +
                            "                                        - there should never be more than 1 singleton!\r\n" +
                            "                                        Reopening the scene might fix it.");
						return _instance;
					}

					// Create new instance if one doesn't already exist.
					if (null == _instance)
					{
						// Unlike SingletonMono, this object is not marked DontDestroyOnLoad, so it
						// is removed with the scene.
						var singleton = new GameObject();
						_instance = (T)singleton.AddComponent(typeof(T));
						singleton.name = "(SingletonScene) " + typeof(T);
                    }
				}

				return _instance;
			}
		}
	}
    
	private void OnApplicationQuit()
	{
		_applicationIsQuitting = true;
	}
}
