/*
 * Runs a footballer from its start point toward LocalMove after a delay, and puts it back when a
 * shot misses. Speed stays 0 until GiveSpeed's wait ends, and a goal unsubscribes it from goal
 * events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Event;

public class FootballerRunAside : MonoBehaviour
{
    public float TimeDelayRun;
    public float SpeedMove;
    public Transform LocalMove;
    private Animator AnimationController;
    private Vector3 LocalStart;
    float SpeedReal;
    void Start()
    {
        LocalStart = transform.position;
        AnimationController = GetComponent<Animator>();
        EventManager.Instance.AddListener<Event.GoalEvent>(OnGoalEvent);
        StartCoroutine(GiveSpeed());
    }
    private void OnGoalEvent(Event.GoalEvent eventparam)
    {
        // On a miss the position and speed reset and any pending delayed starts are cancelled.
        if (eventparam.isGoal == false)
        {
            transform.position = LocalStart;
            SpeedReal = 0;
            StopAllCoroutines();
        }
        else
        {
            OnDestroy();
        }
    }
    void Update()
    {
        // MoveTowards never passes LocalMove, so the runner stops there.
        transform.position = Vector3.MoveTowards(transform.position, LocalMove.position, SpeedReal * Time.deltaTime);
        // While turns remain, a delayed start is begun each frame; with none left the runner is
        // held at its start point.
        if (LevelManagerment.Instance.TurnPlay > 0)
        {
            StartCoroutine(GiveSpeed());
        }
        else
        {
            transform.position = LocalStart;
        }
    }
    private IEnumerator GiveSpeed()
    {
        yield return new WaitForSeconds(TimeDelayRun);
        SpeedReal = SpeedMove;
    }
    private void OnDestroy()
    {
        EventManager.Instance.RemoveListener<Event.GoalEvent>(OnGoalEvent);
    }
}
