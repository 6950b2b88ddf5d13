/*
 * Deletes the eight saved keys that PlayerPrefCreator seeds, so its next run restores every
 * default. The keys are stage level, ball, player and background choice, goal points, sound
 * status, over count and the newbie flag. Each key is deleted only if present.
 */
using UnityEngine;

public class PlayerPrefClear : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.HasKey("StageLevel"))
        {
            PlayerPrefs.DeleteKey("StageLevel");
        }

        if (PlayerPrefs.HasKey("BallType"))
        {
            PlayerPrefs.DeleteKey("BallType");
        }

        if (PlayerPrefs.HasKey("PlayerType"))
        {
            PlayerPrefs.DeleteKey("PlayerType");
        }

        if (PlayerPrefs.HasKey("BackgroundType"))
        {
            PlayerPrefs.DeleteKey("BackgroundType");
        }


        if (PlayerPrefs.HasKey("GoalPoint"))
        {
            PlayerPrefs.DeleteKey("GoalPoint");
        }

        if (PlayerPrefs.HasKey("SoundStatus"))
        {
            PlayerPrefs.DeleteKey("SoundStatus");
        }

        if (PlayerPrefs.HasKey("OverCount"))
        {
            PlayerPrefs.DeleteKey("OverCount");
        }

        if (PlayerPrefs.HasKey("Newbie"))
        {
            PlayerPrefs.DeleteKey("Newbie");
        }
    }
}
