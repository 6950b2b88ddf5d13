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

    void Start()
    {
        LocalStart = transform.position;
    }

    void Update()
    {
        // Exact Vector3 equality holds only while the object sits exactly on an end point.
        if (transform.position == LocalStart)
        {
            StartCoroutine(StartMove());
        }
        if (transform.position == LocalMove.position)
        {
            StartCoroutine(BackMove());
        }
    }
    IEnumerator StartMove()
    {
        yield return new WaitForSeconds(2f);
        // Each coroutine moves just one frame's distance.
        transform.position = Vector3.MoveTowards(transform.position, LocalMove.position, SpeedMove * Time.deltaTime);
    }
    IEnumerator BackMove()
    {
        yield return new WaitForSeconds(2f);
        transform.position = Vector3.MoveTowards(transform.position, LocalStart, SpeedMove * Time.deltaTime);
    }
}
