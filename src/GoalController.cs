/*
 * Moves the goal side to side and plays its goal or idle animation in response to goal events.
 * Update sets a horizontal velocity while the TimeSwap timer runs and flips the direction when it
 * expires. OnPlayGoal picks the animation and, on a goal, stops listening. Instance finds the
 * scene's object on first use and caches it.
 */
using UnityEngine;

public class GoalController : MonoBehaviour
{
    public string AnimationIdle;
    public string AnimationGoal;
    Rigidbody2D GoalBody;
    public float MoveStartSideAndSpeed;
    public float TimeSwap;
    float ResetTimeSwap;
    Vector3 SizeDefault;
    Animator AnimatorController;
    private static GoalController mInstance;
    public static GoalController Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType<GoalController>();
            }
            return mInstance;
        }
    }
    void Start()
    {
        SizeDefault = transform.localScale;
        ResetTimeSwap = TimeSwap;
        GoalBody = GetComponent<Rigidbody2D>();
        EventManager.Instance.AddListener<Event.GoalEvent>(OnPlayGoal);
    }
    private void OnPlayGoal(Event.GoalEvent eventparam)
    {
        if (eventparam.isGoal == true)
        {
            // The Animator is fetched here, so EndGoalAnimation works only after a goal event has
            // arrived.
            AnimatorController = GetComponent<Animator>();
            AnimatorController.Play(AnimationGoal);
            // Unsubscribing leaves the goal animation in place when later events arrive.
            DisableListener();
        }
        else
        {
            AnimatorController = GetComponent<Animator>();
            AnimatorController.Play(AnimationIdle);
        }
    }
    void Update()
    {
        // In the frame the timer expires no velocity is set, so the body keeps its last one.
        if (TimeSwap > 0)
        {
            TimeSwap -= Time.deltaTime;
            GoalBody.velocity = new Vector2(MoveStartSideAndSpeed, 0);
        }
        else
        {
            TimeSwap = ResetTimeSwap;
            MoveStartSideAndSpeed *= -1;
        }
    }
    private void EndGoalAnimation()
    {
        AnimatorController.Play(AnimationIdle);
        DisableListener();
    }
    public void DisableListener()
    {
        EventManager.Instance.RemoveListener<Event.GoalEvent>(OnPlayGoal);
    }
    private void OnDestroy()
    {
        EventManager.Instance.RemoveListener<Event.GoalEvent>(OnPlayGoal);
    }
}
