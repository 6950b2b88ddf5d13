/*
 * Turns touch input on a joystick image into an aim angle and a shot. Pressing aims the cursor and
 * sends READY, and dragging keeps it aimed. Releasing sets Shoot, sends SHOOT, plays the shot
 * sound and hides the input and the ball holder for set times through coroutines. It also spawns
 * the goal display and opens the in-game menu; Instance finds the scene's object on first use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using Event;

public class JoystickController : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    private static JoystickController mInstance;
    public static JoystickController Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType<JoystickController>();
            }
            return mInstance;
        }
    }
    public Image Joystick;
    public GameObject CusorControl;
    public GameObject BlockControl;
    public GameObject GoalDisplay;
    public GameObject BallHold;
    public Vector3 VectorInput;
    public float RotateRadian;
    public bool Shoot;

    void Start()
    {
        BlockControl.SetActive(false);
        CusorControl.SetActive(false);
        BallHold.SetActive(true);
    }
    public void OnDrag(PointerEventData ped)
    {
        Joystick = GetComponent<Image>();
        Vector2 vectorPosition;
        // The result is relative to the rect's pivot; if the point can't be mapped, the aim is
        // left as it was.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(Joystick.rectTransform, ped.position, ped.pressEventCamera, out vectorPosition))
        {
            // Dividing by the width gives a fraction: width 200 and local x 50 give 0.25, and with
            // RotateRadian 60 the cursor turns 15 degrees about z.
            vectorPosition.x = (vectorPosition.x / Joystick.rectTransform.sizeDelta.x);
            VectorInput = new Vector3(vectorPosition.x * RotateRadian, 0, 0);
            CusorControl.transform.rotation = Quaternion.Euler(0, 0, VectorInput.x);
        }
    }
    public void InsertGoalDisplay()
    {
        StartCoroutine(OnGoalDisplay());
    }
    IEnumerator OnGoalDisplay()
    {
        yield return new WaitForSeconds(0.5f);
        Instantiate(GoalDisplay, LevelManagerment.Instance.LocalInsertBackground.transform.position, LevelManagerment.Instance.LocalInsertBackground.transform.rotation);
    }
    public void OnPointerDown(PointerEventData ped)
    {
        // Aiming before showing the cursor means it appears already pointing at the touch.
        OnDrag(ped);
        CusorControl.SetActive(true);
        EventManager.Instance.TriggerEvent(new Event.PlayerStateEvent(Event.PlayerStateEvent.PLAYER_STATE.READY));
    }
    public void OnPointerUp(PointerEventData ped)
    {
        Shoot = true;
        // BlockControl stays on for 2.4 seconds, and the ball holder is hidden for 1 second.
        BlockControl.SetActive(true);
        CusorControl.SetActive(false);
        StartCoroutine(TurnOffBlockControl());
        EventManager.Instance.TriggerEvent(new Event.PlayerStateEvent(Event.PlayerStateEvent.PLAYER_STATE.SHOOT));
        BallHold.SetActive(false);
        StartCoroutine(ReturnBallHold());
        EffectAudioSource.Instance.VolumePlayer.PlayOneShot(EffectAudioSource.Instance.ClipShoot);
    }
    IEnumerator TurnOffBlockControl()
    {
        yield return new WaitForSeconds(2.4f);
        BlockControl.SetActive(false);
    }
    public void OnOpenInGameMenu()
    {
        SimpleMenu<MainMenu>.Show();
        EffectAudioSource.Instance.OnPlaySoundClick();
        LevelManagerment.Instance.QuitLevel();
    }
    IEnumerator ReturnBallHold()
    {
        yield return new WaitForSeconds(1);
        BallHold.SetActive(true);
    }
}
