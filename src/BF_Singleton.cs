/*
 * Two singleton bases in the EVVONEX namespace. BF_Singleton<T> creates a plain T with new T() on
 * the first read of Instance. BF_Singleton_MonoBehaviour<T> shares one static _instance between
 * the Instance getter, which finds or spawns the component, and Awake, which registers each
 * awakened object. With isPersistant set, Awake keeps the first object across scene loads and
 * destroys later ones. OnDestroy and OnApplicationQuit clear the reference.
 */
using UnityEngine;

namespace EVVONEX;

public class BF_Singleton<T> where T : new()
{
    protected BF_Singleton() { }

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }
    private static T _instance = default(T);
}

public abstract class BF_Singleton_MonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    [HideInInspector]
    public bool isPersistant = true; //IsPersistent

    protected BF_Singleton_MonoBehaviour() { }

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                // Searches the loaded active objects. If none is found, it makes a new GameObject
                // named after the type, and AddComponent runs that object's Awake before
                // returning.
                _instance = FindObjectOfType(typeof(T)) as T;
                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<T>();
                    _instance.gameObject.name = _instance.GetType().Name;
                }
            }

            return _instance;
        }
    }

    protected virtual void Awake()
    {
        if (isPersistant)
        {
            // An early read of Instance may already have stored this very object.
            if (_instance == null || _instance == this)
            {
                _instance = this as T;
                // DontDestroyOnLoad is applied to the root, so the whole hierarchy holding this
                // component survives scene loads.
                DontDestroyOnLoad(transform.root.gameObject);
            }
            else
            {
                // Destroys the duplicate's whole GameObject, not just this component.
                DestroyObject(gameObject);
            }
        }
        else
        {
            // When not persistent, the most recently awakened object replaces the stored one.
            _instance = this as T;
        }
    }

    public static bool HasInstance
    {
        get
        {
            return !IsDestroyed;
        }
    }
    public static bool IsDestroyed
    {
        get
        {
            // Unity's overloaded == makes a destroyed object equal null, so this is true both
            // before any instance is set and after it has been destroyed.
            if (_instance == null)
            {
                return true;
            }
            return false;
        }
    }

    protected virtual void OnDestroy()
    {
        // A duplicate destroyed in Awake leaves the kept instance in place.
        if (_instance == this)
            _instance = null;
    }

    protected virtual void OnApplicationQuit()
    {
        // Cleared at quit, so a later read of Instance would search or create again.
        _instance = null;
    }
}
