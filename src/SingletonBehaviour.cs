using UnityEngine;

/// <summary>
/// One instance of T kept across scenes: found in the scene, or made on a new object.
/// </summary>
public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T mInstance;
    public static T Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType<T>();
                if (mInstance == null)
                {
                    mInstance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return mInstance;
        }
    }

    protected void Start()
    {
        // A second copy destroys itself, so only the first one lives on.
        if (mInstance != null && mInstance.GetInstanceID() != GetInstanceID())
        {
            Destroy(gameObject);
        }
        else
        {
            mInstance = this as T;
            DontDestroyOnLoad(gameObject);
        }
    }
}
