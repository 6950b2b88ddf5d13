/*
 * Camera component that plays the shake clip whenever a GoalEvent reports a goal. Instance finds
 * and caches the scene camera on first access. The goal listener is added in Start and removed in
 * OnDestroy.
 */
using UnityEngine;
using Event;

public class MainCamera : MonoBehaviour
{
    private static MainCamera mInstance;
    public string AnimationShake;
    private Animator AnimatorController;

    #region singleton
    public static MainCamera Instance
    {
        get
        {

            if (mInstance == null)
            {
                mInstance = FindObjectOfType<MainCamera>();
            }
            return mInstance;
        }
    }
    #endregion

    private void Start()
    {
        EventManager.Instance.AddListener<GoalEvent>(ShakingTime);
        AnimatorController = GetComponent<Animator>();
    }


    
    private void ShakingTime(GoalEvent eventparam)
    {
        if (eventparam.isGoal)
        {
            AnimatorController.Play(AnimationShake);
        }
        
    }
    private void OnDestroy()
    {
        EventManager.Instance.RemoveListener<GoalEvent>(ShakingTime);
    }
}
