/*
 * Seeds defaults for the eight saved keys on Start without overwriting existing values. Stage
 * level, ball, player and background ids start at 1, goal points and over count at 0, and sound
 * status at 1. The newbie flag starts at 1, which makes ReadyPage show the tutorial.
 */
using UnityEngine;

public class PlayerPrefCreator : MonoBehaviour
{
    // The Player Pref Will Be Create To Check Loading Status Data  
    void Start()
    {
        if (!PlayerPrefs.HasKey("StageLevel"))
        {
            PlayerPrefs.SetInt("StageLevel", 1);
        }

        if (!PlayerPrefs.HasKey("BallType"))
        {
            PlayerPrefs.SetInt("BallType", 1);
        }

        if (!PlayerPrefs.HasKey("PlayerType"))
        {
            PlayerPrefs.SetInt("PlayerType", 1);
        }

        if (!PlayerPrefs.HasKey("BackgroundType"))
        {
            PlayerPrefs.SetInt("BackgroundType", 1);
        }

        if (!PlayerPrefs.HasKey("GoalPoint"))
        {
            PlayerPrefs.SetInt("GoalPoint", 0);
        }

        if (!PlayerPrefs.HasKey("SoundStatus"))
        {
            PlayerPrefs.SetInt("SoundStatus", 1);
        }

        if (!PlayerPrefs.HasKey("OverCount"))
        {
            PlayerPrefs.SetInt("OverCount", 0);
        }

        if (!PlayerPrefs.HasKey("Newbie"))
        {
            PlayerPrefs.SetInt("Newbie", 1);
        }
    }

    
}
