using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Moves the spider between its start point and LocalDrop, waiting TimeDrop seconds before each
/// trip.
/// </summary>
public class SpiderController : MonoBehaviour
{
    public float TimeDrop;
    public float SpeedDrop;
    public Transform LocalDrop;

    private Vector3 LocalStart;
    private float TimeDropReset;
    private bool Moving;
    // Use this for initialization
    void Start()
    {
        LocalStart = transform.position;
        TimeDropReset = TimeDrop;
    }

    // Update is called once per frame
    void Update()
    {
        // Exact equality is reached because MoveTowards lands exactly on its target; one trip runs
        // at a time.
        if (transform.position == LocalStart && !Moving)
        {
            StartCoroutine(DropDown());
        }

        if(transform.position == LocalDrop.position && !Moving)
        {
            StartCoroutine(BackNest());
        }
       
    }

    IEnumerator DropDown()
    {
        Moving = true;
        yield return new WaitForSeconds(TimeDrop);
        while (transform.position != LocalDrop.transform.position)
        {
            transform.position = Vector3.MoveTowards(transform.position, LocalDrop.transform.position, SpeedDrop * Time.deltaTime);
            yield return null;
        }
        Moving = false;
    }


    IEnumerator BackNest()
    {
        Moving = true;
        yield return new WaitForSeconds(TimeDrop);
        while (transform.position != LocalStart)
        {
            transform.position = Vector3.MoveTowards(transform.position, LocalStart, SpeedDrop * Time.deltaTime);
            yield return null;
        }
        Moving = false;
    }

    

}
