using UnityEngine;

public class ChooseStage : SimpleMenu<ChooseStage>
{
    public void BackMainMenu()
    {
        Close();
    }

    public void SelectStage()
    {
        EffectAudioSource.Instance.OnPlaySoundClick();
        Close();
        MainMenu.Close();

        // Starts the game after both menus have closed; StartGame spawns the loading page.
        LevelManagerment.Instance.StartGame();
    }

}
