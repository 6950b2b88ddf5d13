/*
 * Plays three goal particle systems one after another, 0.5, 1 and 1.5 seconds after PlayParticle
 * is called, through separate coroutines started together.
 */
using System.Collections;
using UnityEngine;

public class CameraGoalEffect : MonoBehaviour
{
    private static CameraGoalEffect mInstance;

    public ParticleSystem ParticleGoal;
    public ParticleSystem ParticleGoal2;
    public ParticleSystem ParticleGoal3;
    public static CameraGoalEffect Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType<CameraGoalEffect>();
            }
            return mInstance;
        }
    }

    void Start()
    {
        // Stopping all three at start keeps them from playing when the scene loads, so they show
        // only on a goal.
        ParticleGoal.Stop();
        ParticleGoal2.Stop();
        ParticleGoal3.Stop();
    }

    public void PlayParticle()
    {
        // Each coroutine waits on its own, so every delay counts from this call, not from the
        // previous effect.
        StartCoroutine(PlayEffect());
        StartCoroutine(PlayEffect2());
        StartCoroutine(PlayEffect3());
    }
    IEnumerator PlayEffect()
    {
        yield return new WaitForSeconds(0.5f);
        ParticleGoal.Play();
    }
    IEnumerator PlayEffect2()
    {
        yield return new WaitForSeconds(1f);
        ParticleGoal2.Play();
    }
    IEnumerator PlayEffect3()
    {
        yield return new WaitForSeconds(1.5f);
        ParticleGoal3.Play();
    }
}
