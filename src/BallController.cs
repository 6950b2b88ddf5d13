/*
 * Moves the ball along its local up axis while the joystick reports a shot, and switches scale,
 * rotation, animation and effects between flight and rest. After a hit, BallCheckCollision turns
 * the checker off and lowers the sorting order. TakeMoveBackBall then waits, puts the ball back at
 * the level's insert point at its starting scale, turns the checker on and raises the new-turn
 * events.
 */
using System.Collections;
using UnityEngine;

public class BallController : MonoBehaviour
{
    private static BallController mInstance;

#region Default size and scale

    private Vector3 DefaultSize;
    private Vector3 ScaleSize;
    #endregion

    public float BallSpeed;
    public GameObject BallCheckCollision;
    public GameObject EffectFly;
    public GameObject BallShadow;
    private Animator AnimatorController;

    public static BallController Instance
    {
        get
        {
            if(mInstance == null)
            {
                mInstance = FindObjectOfType<BallController>();
            }
            return mInstance;
        }
    }

    void Start()
    {
        // Caches the rest scale and a flight scale; a rest x scale of 1.9 gives a flight scale of
        // 1 on every axis.
        DefaultSize = transform.localScale;
        ScaleSize.x = transform.localScale.x / 1.9f;
        AnimatorController = GetComponent<Animator>();
        EffectFly.SetActive(false);
    }

    void Update()
    {
        if (JoystickController.Instance.Shoot == true)
        {
            // Translate works in local space, so the ball follows the rotation set on the previous
            // frame, which takes the joystick input x as degrees about z.
            transform.Translate(Vector3.up * BallSpeed * Time.deltaTime);
            transform.localScale = new Vector3(ScaleSize.x, ScaleSize.x, ScaleSize.x);
            transform.rotation = Quaternion.Euler(0, 0, JoystickController.Instance.VectorInput.x);
            AnimatorController.Play("Ball1Fly");
            EffectFly.SetActive(true);
            BallShadow.SetActive(false);
        }
        else
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
            AnimatorController.Play("Ball1Idle");
            EffectFly.SetActive(false);
            BallShadow.SetActive(true);
        }
    }
    public void TakeMoveBackBall()
    {
        StartCoroutine(MoveBackBall());
    }
    IEnumerator MoveBackBall()
    {
        // The delay lets the hit effects play before the ball jumps back. Calling TakeMoveBackBall
        // twice starts two coroutines, and each one resets the ball.
        yield return new WaitForSeconds(2.2f);
        transform.position = LevelManagerment.Instance.LocalInsertBall.transform.position;
        transform.localScale = DefaultSize;
        BallCheckCollision.SetActive(true);
        JoystickController.Instance.CusorControl.transform.rotation = Quaternion.Euler(0,0,0);
        EventManager.Instance.TriggerEvent(new Event.PlayerStateEvent(Event.PlayerStateEvent.PLAYER_STATE.NEWTURN));
        EventManager.Instance.TriggerEvent(new Event.GoalEvent(false));
        EffectAudioSource.Instance.VolumePlayer.PlayOneShot(EffectAudioSource.Instance.ClipNewTurn);
        gameObject.GetComponent<Renderer>().sortingOrder = 5;
    }
    public void OffCollisionChecker()
    {
        BallCheckCollision.SetActive(false);
    }
    public void DestroyBall()
    {
        Destroy(gameObject);
    }
    public void ChangeLayer()
    {
        gameObject.GetComponent<Renderer>().sortingOrder = 2;
    }
}
