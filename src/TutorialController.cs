/*
 * Tutorial overlay that destroys itself on the first pointer press it receives; Start only records
 * its starting position.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class TutorialController : MonoBehaviour, IPointerDownHandler
{
    public float SpeedHand;
    public Transform LocalMove;
    public GameObject HandTut;
    private Vector3 StartLocal;


    void Start()
    {
        StartLocal = transform.position;
    }

    public void OnPointerDown(PointerEventData ped)
    {
        Destroy(gameObject);
    }
}
