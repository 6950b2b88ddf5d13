/*
 * When a collider tagged "SpiderTag" enters this trigger, it sets the footballer's isFearing flag
 * and broadcasts a FEAR state. That makes FootballerFearSpider play its look-up clip.
 */
using UnityEngine;

public class SpiderChecker : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.CompareTag("SpiderTag"))
        {
            FootballerFearSpider.Instance.isFearing = true;
            EventManager.Instance.AddListener<FootballerFearState>(FootballerFearSpider.Instance.OnPlayFear);
            EventManager.Instance.TriggerEvent(new FootballerFearState(FootballerFearState.GAME_STATE.FEAR));
        }
    }
}
