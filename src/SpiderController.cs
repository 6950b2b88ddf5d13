using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Moves the spider between its start point and LocalDrop, waiting TimeDrop seconds before each
/// step.
/// </summary>
public class SpiderController : MonoBehaviour
{
    public float TimeDrop;
    public float SpeedDrop;
    public Transform LocalDrop;

    private Vector3 LocalStart;
    private float TimeDropReset;
    // Use this for initialization
    void Start()
    {
        LocalStart = transform.position;
        TimeDropReset = TimeDrop;
    }

    // Update is called once per frame
    void Update()
    {
        // Exact equality is reached because MoveTowards lands exactly on its target.
        if (transform.position == LocalStart)
        {
            StartCoroutine(DropDown());
        }

        if(transform.position == LocalDrop.position)
        {
            StartCoroutine(BackNest());
        }
       
    }

    IEnumerator DropDown()
    {
        yield return new WaitForSeconds(TimeDrop);
        transform.position = Vector3.MoveTowards(transform.position, LocalDrop.transform.position, SpeedDrop * Time.deltaTime);
    }


    IEnumerator BackNest()
    {
        yield return new WaitForSeconds(TimeDrop);
        transform.position = Vector3.MoveTowards(transform.position, LocalStart, SpeedDrop * Time.deltaTime);
    }

    

}
