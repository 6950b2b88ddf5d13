/*
 * Plays a footballer's shoot animation when the player shoots and its idle animation on a new
 * turn, driven by PlayerStateEvent messages from EventManager. A goal unsubscribes it, so later
 * turn events no longer change its animation.
 */
using UnityEngine;
using Event;

public class FootballerEvenShoot : MonoBehaviour
{
    public string AnimationIdle;
    public string AnimationEvenShoot;
    Animator AnimatorController;

    void Start()
    {
        AnimatorController = GetComponent<Animator>();
        EventManager.Instance.AddListener<Event.PlayerStateEvent>(StartShootEvent);
        EventManager.Instance.AddListener<Event.GoalEvent>(CheckGoal);
    }
    private void CheckGoal(Event.GoalEvent param)
    {
        if (param.isGoal == true)
        {
            OnDestroy();
        }
    }
    private void StartShootEvent(Event.PlayerStateEvent eventparam)
    {
        // READY matches neither check and leaves the current animation playing.
        if (eventparam.PlayerState == Event.PlayerStateEvent.PLAYER_STATE.SHOOT)
        {
            AnimatorController.Play(AnimationEvenShoot);
        }
        if (eventparam.PlayerState == Event.PlayerStateEvent.PLAYER_STATE.NEWTURN)
        {
            AnimatorController.Play(AnimationIdle);
        }
    }
    private void OnDestroy()
    {
        // Drops both listeners so EventManager holds no handlers of this object.
        EventManager.Instance.RemoveListener<Event.PlayerStateEvent>(StartShootEvent);
        EventManager.Instance.RemoveListener<Event.GoalEvent>(CheckGoal);
    }
}
