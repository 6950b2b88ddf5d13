using UnityEngine;

public class BackgroundController : MonoBehaviour {

    private static BackgroundController mIstance;
    public static BackgroundController Instance
    {
        get
        {
            // Searched once and cached; still null when the scene has no BackgroundController.
            if (mIstance == null)
            {
                mIstance = FindObjectOfType<BackgroundController>();
            }
            return mIstance;
        }
    }

    public void DestroyBackground()
    {
        Destroy(gameObject);
    }

}
