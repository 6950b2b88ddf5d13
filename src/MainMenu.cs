/*
 * Main menu hub. It opens the selection menus, settings, exit dialog and leaderboard, starts play
 * and toggles sound. On Start it shows the sound button that matches the theme's current mute
 * state, copies the saved GoalPoint into LevelManagerment and preloads a Revive ad. It slides its
 * button group to LocalMove with a 1.2 s lag, as GameOverDialog does. TurnMute and TurnSound set
 * mute on both the theme and effect sources and swap the visible button; they do not write the
 * "SoundStatus" preference.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PeldaTro;

public class MainMenu : SimpleMenu<MainMenu>
{
    public GameObject ButtonOnSound;
    public GameObject ButtonOffSound;
    public GameObject GroupButton;
    public Transform LocalMove;
    public int SpeedMove;
    private void Start()
    {
        // The buttons show whether the theme is muted now; "SoundStatus" is not read here.
        bool muted = ThemeAudioSource.Instance.GetComponent<AudioSource>().mute;
        ButtonOffSound.SetActive(muted);
        ButtonOnSound.SetActive(!muted);

        // A missing key gives 0, because PlayerPrefs.GetInt returns 0 for absent keys.
        LevelManagerment.Instance.GoalPoint = PlayerPrefs.GetInt("GoalPoint");
       
        #region Ads Request Videos
        AdsController.Instance.Load(AdPlacement.Revive, null);
        #endregion
    }

    private void Update()
    {
        // Exact equality ends the sliding, because MoveTowards lands exactly on its target.
        if(GroupButton.transform.position != LocalMove.position)
        {
            StartCoroutine(MoveButton());
        }
    }

    IEnumerator MoveButton()
    {
        yield return new WaitForSeconds(1.2f);
        GroupButton.transform.position = Vector3.MoveTowards(GroupButton.transform.position, LocalMove.position, SpeedMove * Time.deltaTime);
    }
    public override void OnMenuBecameVisible()
    {
        base.OnMenuBecameVisible();
    }

    public override void OnMenuBecameInvisible()
    {
        base.OnMenuBecameInvisible();
    }

    /// <summary>
    /// The back button asks for exit confirmation instead of closing the menu.
    /// </summary>
    public override void OnBackPressed()
    {
        ExitDialog.Show();
    }

    public void ShowSetting()
    {
        SettingMenu.Show();
    }

    public void ShowExampleMenu()
    {
        ExampleMenu.Show();
    }

    public void OpenChoosePlayer()
    {
        ChoosePlayer.Show();
    }

    public void OpenChooseBackground()
    {
        ChooseBackground.Show();
    }

    public void OpenChooseBall()
    {
        ChooseBall.Show();
    }

    public void OpenChooseStage()
    {
        ChooseStage.Show();
    }

    /// <summary>
    /// Shows ExampleDialog, the same as ShowExampleDialog.
    /// </summary>
    public void OpenGameOver()
    {
        ExampleDialog.Show();
    }

    public void ShowExampleDialog()
    {
        ExampleDialog.Show();
    }

    public void Exit()
    {
        ExitDialog.Show();
    }

    public void SelectStage()
    {
        // Starts play directly, as ChooseStage does; StartGame spawns the loading page.
        MainMenu.Close();
        LevelManagerment.Instance.StartGame();
    }

    public void TurnMute()
    {
        // Both sources are muted together so that music and effects stay silent as a pair.
        ThemeAudioSource.Instance.VolumePlayer.mute = true;
        EffectAudioSource.Instance.VolumePlayer.mute = true;
        ButtonOffSound.SetActive(true);
        ButtonOnSound.SetActive(false);
    }
    public void TurnSound()
    {
        ThemeAudioSource.Instance.VolumePlayer.mute = false;
        EffectAudioSource.Instance.VolumePlayer.mute = false;
        ButtonOffSound.SetActive(false);
        ButtonOnSound.SetActive(true);
    }

    public void OpenLeaderBoard()
    {
        SingletonBehaviour<GooglePlayGame>.Instance.ShowLeaderboard();
    }

    public void OpenLinkRate()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
}
