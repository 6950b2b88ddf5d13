/*
 * Toggles music from the "Music" preference: 1 stops the player and 2 plays it. Any other value,
 * such as an unset key reading 0, is saved as 2 and plays.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class EffectAudioSource : MonoBehaviour
{
    public AudioClip ClipButton;
    public AudioClip ClipMusicMenu;
    public AudioClip ClipMusicGroundFloor;
    public void OnHandleMusic()
    {
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            VolumePlayer.Stop();
        }
        else if (PlayerPrefs.GetInt("Music") == 2)
        {
            VolumePlayer.Play();
        }
        else
        {
            PlayerPrefs.SetInt("Music", 2);
            VolumePlayer.Play();
        }
    }
}
