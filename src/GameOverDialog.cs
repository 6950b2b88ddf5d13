/*
 * Game-over dialog that slides its button group and logo toward target markers, then offers a
 * return to the menu, a revive, rating and the leaderboard. Hide closes the dialog, shows the main
 * menu and quits the level. WatchVideoAds requests the Revive placement. Only on a completed view
 * does it reset TurnPlay to 2, refresh the display and close the dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PeldaTro;
public class GameOverDialog : Dialog<GameOverDialog>
{
    public GameObject GroupButton;
    public GameObject LocalMove;
    public GameObject LogoOver;
    public GameObject LogoMove;
    public int SpeedMove;



    private void Update()
    {
        // Each frame while the buttons are off target schedules one MoveTowards step for the
        // buttons and the logo. That step runs 1.2 s later, so sliding lags 1.2 s. The logo keeps
        // moving only as long as the buttons have not arrived.
        if(GroupButton.transform.position != LocalMove.transform.position)
        {
            StartCoroutine(MoveButton());
            StartCoroutine(MoveLogo());
        }
    }

    IEnumerator MoveLogo()
    {
        yield return new WaitForSeconds(1.2f);
        LogoOver.transform.position = Vector3.MoveTowards(LogoOver.transform.position, LogoMove.transform.position, SpeedMove * Time.deltaTime);
    }

    IEnumerator MoveButton()
    {
        yield return new WaitForSeconds(1.2f);
        GroupButton.transform.position = Vector3.MoveTowards(GroupButton.transform.position, LocalMove.transform.position, SpeedMove * Time.deltaTime);
    }
    public static void Show()
    {
        Open();
    }

    public void Hide()
    {
        Close();
        MainMenu.Show();

        LevelManagerment.Instance.QuitLevel();
        EffectAudioSource.Instance.OnPlaySoundClick();
    }
    public void OpenPageRateUs()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
    public void WatchVideoAds()
    {

        AdsController.Instance.ShowAd(AdPlacement.Revive, new AdListenerContainer()
        {
            OnAdCompleted = (network, placement, result) =>
            {
                if (result.IsCompletedView)
                {
                    LevelManagerment.Instance.TurnPlay = 2;
                    LevelManagerment.Instance.DisplayTurnPlay();
                    Close();
                }
            }
        });

        // The click sound plays as soon as the ad is requested, before any result arrives.
        EffectAudioSource.Instance.OnPlaySoundClick();
    }

    public void OpenLeaderBoard()
    {
        SingletonBehaviour<GooglePlayGame>.Instance.ShowLeaderboard();
    }
}
