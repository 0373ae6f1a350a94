using UnityEngine;

/// <summary>
/// The first instance registers itself; any duplicate logs a warning and leaves the registered one
/// unchanged.
/// </summary>
public class MonoInstance<T> : MonoBehaviour where T : MonoInstance<T>
{
    public static T instance;

    public void Awake()
    {
        if(instance != null && instance != this)
        {
            Debug.LogWarning(instance.name +" instance should be singleton!");
            return;
        }
        instance = this as T;
    }

    /// <summary>
    /// Destroying the registered instance clears the shared reference; a rejected duplicate leaves
    /// it as it is.
    /// </summary>
    public void OnDestroy()
    {
        if(instance == this)
        {
            instance = null;
        }
    }
}
