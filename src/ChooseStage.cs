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

        // The loading page is spawned at the background insert point after both menus have closed.
        Instantiate(LevelManagerment.Instance.PageLoading, LevelManagerment.Instance.LocalInsertBackground.transform.position, LevelManagerment.Instance.LocalInsertBackground.transform.rotation);
    }

}
