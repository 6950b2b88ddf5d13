/*
 * Patrols a footballer left and right: each frame it sets a horizontal velocity, and every
 * TimeSwap seconds it reverses the speed and mirrors the sprite's x scale.
 */
using UnityEngine;

public class FootballerMove : MonoBehaviour
{
    public float StartSideAndSpeedMove;
    public float TimeSwap;
    float ResetTimeSwap;
    private Rigidbody2D FootballerBody;
    private Transform LocalStart;
    void Start()
    {
        FootballerBody = GetComponent<Rigidbody2D>();
        ResetTimeSwap = TimeSwap;
    }

    void Update()
    {
        FootballerBody.velocity = new Vector2(StartSideAndSpeedMove, 0);
        if (TimeSwap > 0)
        {
            TimeSwap -= Time.deltaTime;
        }
        else
        {
            TimeSwap = ResetTimeSwap;
            // For example, speed 2 and TimeSwap 1.5 carry the footballer about 3 units one way
            // before it turns.
            StartSideAndSpeedMove *= -1;
            transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
        }
    }
}
