/*
 * Gives each subclass one static Instance, set to the component that last ran Awake and cleared in
 * OnDestroy.
 */
using UnityEngine;

public class SingletonBase<T> : MonoBehaviour where T:MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get { return instance; }
    }
    
    protected virtual void Awake()
    {
        instance = this as T;
    }

    protected virtual void OnDestroy()
    {
        instance = null;
    }
}
