/*
 * Gives other code one shared background object it can remove, found with a scene search and
 * cached.
 */
using UnityEngine;

public class BackgroundController : MonoBehaviour {

    private static BackgroundController mInstance;
    public static BackgroundController Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType<BackgroundController>();
            }
            return mInstance;
        }
    }

    public void DestroyBackground()
    {
        Destroy(gameObject);
    }

}
