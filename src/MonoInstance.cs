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
    /// Destroying any instance, including a rejected duplicate, clears the shared reference.
    /// </summary>
    public void OnDestroy()
    {
        instance = null;
    }
}
