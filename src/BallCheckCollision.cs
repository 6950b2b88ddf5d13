/*
 * Ends a shot when the ball's trigger touches something: a column can cost a turn, a goal scores
 * and plays effects, and in both cases BallController sends the ball back after a delay.
 */
using UnityEngine;

public class BallCheckCollision : MonoBehaviour {

    public GameObject EffectBlock;
    
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Any trigger stops the flight, because BallController moves the ball only while Shoot is
        // true.
        JoystickController.Instance.Shoot = false;
       

        if (other.gameObject.CompareTag("CollumTag"))
        {
            Instantiate(EffectBlock, transform.position, transform.rotation);
            // GetInt returns 0 when the key was never set, so a turn is taken unless the flag is
            // 1.
            if(PlayerPrefs.GetInt("Newbie") == 0)
            {
                LevelManagerment.Instance.MinusTurnPlay(1);
            }
            BallController.Instance.TakeMoveBackBall();
        }

        if (other.gameObject.CompareTag("GoalTag"))
        {
            Instantiate(EffectBlock, transform.position, transform.rotation);
            BallController.Instance.TakeMoveBackBall();
            EventManager.Instance.TriggerEvent(new Event.GoalEvent(true));
            LevelManagerment.Instance.GoalPoint += 1;
            LevelManagerment.Instance.TakeRandomLevel();
            JoystickController.Instance.InsertGoalDisplay();
            CameraGoalEffect.Instance.PlayParticle();
            EffectAudioSource.Instance.VolumePlayer.PlayOneShot(EffectAudioSource.Instance.ClipGoal);
            if(PlayerPrefs.GetInt("Newbie") == 1)
            {
                PlayerPrefs.SetInt("Newbie", 0);
            }
        }
        // Turning the checker off blocks further triggers until MoveBackBall turns it on again.
        BallController.Instance.OffCollisionChecker();
        BallController.Instance.ChangeLayer();
        LevelManagerment.Instance.TurnOnBallSaver();
    }

}
