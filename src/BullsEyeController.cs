/*
 * Switches the target's animation with the player state: a shot plays the shoot clip, a new turn
 * returns it to idle, and any other state leaves it as it is.
 */
using UnityEngine;

public class BullsEyeController : MonoBehaviour {

    private Animator AnimatorController;
    public string AnimationIdle;
    public string AnimationEvenShoot;

	// Use this for initialization
	void Start ()
    {
        AnimatorController = GetComponent<Animator>();
        EventManager.Instance.AddListener<Event.PlayerStateEvent>(StartShootEvent);
	}

    void StartShootEvent(Event.PlayerStateEvent eventparam)
    {
        if(eventparam.PlayerState == Event.PlayerStateEvent.PLAYER_STATE.SHOOT)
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
        // Unsubscribing here keeps the event manager from calling into a destroyed object.
        EventManager.Instance.RemoveListener<Event.PlayerStateEvent>(StartShootEvent);
    }
}
