/*
 * Theme music singleton. Instance finds and caches the scene object. Start takes the attached
 * AudioSource, loads the "Theme" clip from Resources and plays it once with PlayOneShot. MainMenu
 * mutes and unmutes it through VolumePlayer.
 */
using UnityEngine;

public class ThemeAudioSource : MonoBehaviour
{
    private static ThemeAudioSource mInstance;
    public AudioSource VolumePlayer;
    public AudioClip ClipSound;

    #region singleton
    public static ThemeAudioSource Instance
    {
        get
        {

            if (mInstance == null)
            {
                mInstance = FindObjectOfType<ThemeAudioSource>();
            }
            return mInstance;
        }
    }
    #endregion

    private void Start()
    {
        VolumePlayer = GetComponent<AudioSource>();
        ClipSound = Resources.Load<AudioClip>("Theme");
        VolumePlayer.PlayOneShot(ClipSound);
    }


}
