/*
 * Loops an object toward PointMove, jumping back to PointBack once its x reaches PointMove's,
 * while spinning BallVector about z at SpeedRotate degrees per second.
 */
using UnityEngine;

public class GameOverAnimation : MonoBehaviour
{
    public float SpeedMove;
    public float SpeedRotate;
    public Transform PointMove;
    public Transform PointBack;
    public Transform BallVector;
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, PointMove.transform.position, SpeedMove * Time.deltaTime);
        if (transform.position.x >= PointMove.transform.position.x)
        {
            transform.position = PointBack.transform.position;
        }
        BallVector.transform.Rotate(Vector3.forward * SpeedRotate * Time.deltaTime);
    }
}
