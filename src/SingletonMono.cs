/*
 * Lazy singleton: Inst returns the cached T, otherwise the first T found in the scene, otherwise a
 * new persistent GameObject hosting a new T.
 */
using UnityEngine;

public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
    static protected T _instance;
    public static T Inst
    {
        get
        {
            if (applicationIsQuitting) { Debug.LogError("[Singleton] Calling Instance of '" + typeof(T) + "' on application quit."); return null; }
            if (_instance == null)
            {
                _instance = (T)FindObjectOfType(typeof(T));
                if (_instance == null)
                {
                    GameObject singleObj = new GameObject(typeof(T) + "ST");
                    _instance = singleObj.AddComponent<T>();
                    // Only a created host survives scene loads; a T found in the scene keeps its
                    // own lifetime.
                    DontDestroyOnLoad(singleObj);
                }
            }
            return _instance;
        } 
    }
    /// <summary>
    /// Each closed T has its own static flag, and once it is set, Inst returns null.
    /// </summary>
    protected static bool applicationIsQuitting = false;
    void OnApplicationQuit()
    {
        applicationIsQuitting = true;
    }
}
