using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves between the start and LocalMove, waiting two seconds at each end.
/// </summary>
public class FootballerSpiliter : MonoBehaviour
{
    public string NameElement;
    public float SpeedMove;
    public Transform LocalMove;
    private Vector3 LocalStart;
    private bool Moving;

    void Start()
    {
        LocalStart = transform.position;
    }

    void Update()
    {
        // Exact Vector3 equality holds only while the object sits exactly on an end point; one
        // trip runs at a time.
        if (transform.position == LocalStart && !Moving)
        {
            StartCoroutine(StartMove());
        }
        if (transform.position == LocalMove.position && !Moving)
        {
            StartCoroutine(BackMove());
        }
    }
    IEnumerator StartMove()
    {
        Moving = true;
        yield return new WaitForSeconds(2f);
        // One frame's distance a frame, until the end point is reached.
        while (transform.position != LocalMove.position)
        {
            transform.position = Vector3.MoveTowards(transform.position, LocalMove.position, SpeedMove * Time.deltaTime);
            yield return null;
        }
        Moving = false;
    }
    IEnumerator BackMove()
    {
        Moving = true;
        yield return new WaitForSeconds(2f);
        while (transform.position != LocalStart)
        {
            transform.position = Vector3.MoveTowards(transform.position, LocalStart, SpeedMove * Time.deltaTime);
            yield return null;
        }
        Moving = false;
    }
}
