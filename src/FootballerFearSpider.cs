/*
 * Drives a footballer's animator from two event streams. A FEAR state plays the look-up clip, but
 * only while isFearing is set, and returns to idle 2.8 s later. A SHOOT player state clears
 * isFearing and plays the shoot clip, and NEWTURN plays idle, so a shot cancels any fear reaction
 * until SpiderChecker sets the flag again. Instance finds the scene object on first access and
 * caches it. Listeners are added in Start and removed in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Event;


public class FootballerFearSpider : MonoBehaviour
{
    /// <summary>
    /// Gate for OnPlayFear; cleared on every SHOOT state.
    /// </summary>
    public bool isFearing;
    public string AnimationIdle;
    public string AnimationLookUp;
    public string EvenShoot;

    public Animator AnimatorController;
    private static FootballerFearSpider mInstance;

    #region Singleton
    public static FootballerFearSpider Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType<FootballerFearSpider>();
            }
            return mInstance;
        }
    }
    #endregion
    void Start()
    {
        EventManager.Instance.AddListener<PlayerStateEvent>(OnPlayEvenShoot);
        EventManager.Instance.AddListener<FootballerFearState>(OnPlayFear);
        AnimatorController = GetComponent<Animator>();
    }

    public void OnPlayFear(FootballerFearState eventparam)
    {
        if(eventparam.CurrentState == FootballerFearState.GAME_STATE.FEAR && isFearing)
        {
            AnimatorController.Play(AnimationLookUp);
            StartCoroutine(ReturnIdle());
        }
       
    }

    void OnPlayEvenShoot(PlayerStateEvent eventparam)
    {
        if (eventparam.PlayerState == PlayerStateEvent.PLAYER_STATE.SHOOT)
        {
            isFearing = false;
            AnimatorController.Play(EvenShoot);
        }

        if(eventparam.PlayerState == PlayerStateEvent.PLAYER_STATE.NEWTURN)
        {
            AnimatorController.Play(AnimationIdle);
        }
    }

    IEnumerator ReturnIdle()
    {
        yield return new WaitForSeconds(2.8f);
        AnimatorController.Play(AnimationIdle);
    }

    private void OnDestroy()
    {
        EventManager.Instance.RemoveListener<FootballerFearState>(OnPlayFear);
        EventManager.Instance.RemoveListener<PlayerStateEvent>(OnPlayEvenShoot);
    }


}
