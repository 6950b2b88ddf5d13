/*
 * Maps game events onto the player's animator. READY, SHOOT and NEWTURN player states play the
 * ready, shoot and idle clips. A goal plays the goal clip after a 0.5 s wait. Listeners are added
 * in Start, after the animator is fetched, and removed in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Event;

public class PlayerController : MonoBehaviour
{
    private static PlayerController mInstance;
    private Animator AnimatorController;

    //Animation 
    public string AnimationIdle;
    public string AnimationReady;
    public string AnimationShoot;   
    public string AnimationShooted;
    public string AnimationGoal;


    private void Start()
    {
        AnimatorController = GetComponent<Animator>();
        EventManager.Instance.AddListener<GoalEvent>(OnGoalEvent);
        EventManager.Instance.AddListener<PlayerStateEvent>(OnStartShootEvent);
    }


    /// <summary>
    /// Events with isGoal false are ignored, so the player keeps its current clip.
    /// </summary>
    public void OnGoalEvent(GoalEvent eventparam)
    {
        if (eventparam.isGoal)
        {
            StartCoroutine(PlayAnimationGoal());
        }
        
    }
    /// <summary>
    /// Separate checks rather than else-if; each state matches at most one branch.
    /// </summary>
    public void OnStartShootEvent(PlayerStateEvent eventparam)
    {
        if (eventparam.PlayerState == PlayerStateEvent.PLAYER_STATE.READY)
        {
            AnimatorController.Play(AnimationReady);
        }

        if (eventparam.PlayerState == PlayerStateEvent.PLAYER_STATE.SHOOT)
        {
            AnimatorController.Play(AnimationShoot);
        }

        if(eventparam.PlayerState == PlayerStateEvent.PLAYER_STATE.NEWTURN)
        {
            AnimatorController.Play(AnimationIdle);
        }
    }

    IEnumerator PlayAnimationGoal()
    {
        yield return new WaitForSeconds(0.5f);
        AnimatorController.Play(AnimationGoal);
    }

    void EndAnimationGoal()
    {
        AnimatorController.Play(AnimationIdle);
    }

    private void OnDestroy()
    {
        EventManager.Instance.RemoveListener<PlayerStateEvent>(OnStartShootEvent);
        EventManager.Instance.RemoveListener<GoalEvent>(OnGoalEvent);
    }
}
