/*
 * Holds the shared audio source and the clips for one-shot sound effects, found through a cached
 * search for the first instance in the scene.
 */
using UnityEngine;

public partial class EffectAudioSource : MonoBehaviour
{
    private static EffectAudioSource mInstance;

    public AudioSource VolumePlayer;
    public AudioClip ClipShoot;
    public AudioClip ClipButtonClick;
    public AudioClip ClipNewTurn;
    public AudioClip ClipGoal;

    public static EffectAudioSource Instance
    {
        get
        {
            if(mInstance == null)
            {
                mInstance = FindObjectOfType<EffectAudioSource>();
            }
            return mInstance;
        }
    }

	void Start ()
    {
        VolumePlayer = GetComponent<AudioSource>();
        // Loads the clips from Resources by name, replacing any assigned in the inspector; Load
        // returns null when no asset has that name.
        ClipShoot = Resources.Load<AudioClip>("Shoot");
        ClipButtonClick = Resources.Load<AudioClip>("ButtonClick");
        ClipNewTurn = Resources.Load<AudioClip>("NewTurn");
        OnHandleMusic();
    }

    public void OnPlaySoundClick()
    {
        VolumePlayer.PlayOneShot(ClipButtonClick);
    }
}
