/*
 * Pause dialog. Resume only closes it. Hide also returns to the main menu and destroys the ball
 * and background objects. Both play the click sound.
 */
using UnityEngine;

public class OpenInGameMenu : Dialog<OpenInGameMenu>
{
    public static void Show()
    {
        Open();
    }

    public void Resume()
    {
        Close();
        EffectAudioSource.Instance.OnPlaySoundClick();
    }

    public void Hide()
    {
        Close();
        MainMenu.Show();
        BallController.Instance.DestroyBall();
        BackgroundController.Instance.DestroyBackground();
        EffectAudioSource.Instance.OnPlaySoundClick();
    }
}
