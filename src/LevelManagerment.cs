/*
 * Builds and runs a round: picks a level, spawns the chosen ball, player and background, tracks
 * turns and score, and ends the game with an optional ad. StartGame resets stage, level and score
 * and sets three turns. MinusTurnPlay counts turns down and, at zero, shows the game-over dialog,
 * sometimes after an ad. A goal event destroys the current level two seconds later, and
 * TakeRandomLevel saves the score and spawns the next level after 2.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Event;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;
using OPAds;

public class LevelManagerment : MonoBehaviour
{
    private static LevelManagerment mInstance;
    public static LevelManagerment Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType<LevelManagerment>();
            }
            return mInstance;
        }
    }
    private void Start()
    {
        EventManager.Instance.AddListener<Event.GoalEvent>(LevelDestroy);
    }
    public void StartGame()
    {
        // The stored score is zeroed as well because LevelRandom reloads GoalPoint from
        // preferences.
        SelectedStage = 0;
        SelectedLevel = 0;
        GoalPoint = 0;
        PlayerPrefs.SetInt("GoalPoint", 0);
        // Unless Newbie is 1, the level index is advanced before use, so when stage 0 has two or
        // more levels a new game starts at index 1.
        LevelRandom();
        BallInsert();
        PlayerInsert();
        BackgroundInsert();
        TurnPlay = 3;
        DisplayTurnPlay();
        // Sets the time scale to 1 so the new game runs at normal speed whatever it was before.
        Time.timeScale = 1;
        Instantiate(PageLoading, LocalInsertBackground.transform.position, LocalInsertBackground.transform.rotation);
    }
    private void LevelDestroy(Event.GoalEvent eventparam)
    {
        if (eventparam.isGoal == true)
        {
            StartCoroutine(TakeDestroyLevel());
        }
    }
    /// <summary>
    /// Removes only the level object; ball, player and background stay.
    /// </summary>
    IEnumerator TakeDestroyLevel()
    {
        yield return new WaitForSeconds(2f);
        Destroy(LevelClone);
    }
    public void TurnOnBallSaver()
    {
        BallSaver.SetActive(true);
    }
    public void MinusTurnPlay(int ValueMinus)
    {
        TurnPlay--;
        DisplayTurnPlay();
        if (TurnPlay < 1)
        {
            // The counter is kept across sessions: the 1st game over shows no ad, the 2nd does,
            // the 3rd doesn't, and so on.
            var game_play_count = PlayerPrefs.GetInt("game_play_count", 0);
            PlayerPrefs.SetInt("game_play_count", ++game_play_count);
            if (game_play_count % 2 == 0)
            {
                // Show ads game over
                AdsController.Instance.ShowAd(AdPlacement.GameOver, AdNetwork.Admob, new AdListenerContainer()
                {
                    OnAdCompleted = (network, placement, result) =>
                    {
                        // Whether the ad completes or fails to load, the game-over dialog still
                        // follows.
                        ShowGameOver();
                    },
                    OnAdFailedToLoad = (network, placement) =>
                    {
                        ShowGameOver();
                    }
                });
            }
            else
            {
                ShowGameOver();
            }
        }
    }
    void ShowGameOver()
    {
        StartCoroutine(ShowGameOverDialog());
        // The dialog is shown even when the player is signed out; only the score push needs
        // sign-in.
        if (!Social.localUser.authenticated)
        {
            return;
        }
        PushScore("YOUR_LEADERBOARD_ID", GoalPoint);
    }
    public void DisplayTurnPlay()
    {
        int ValueDisplay = TurnPlayList.Length;
        for (int i = 0; i < ValueDisplay; i++)
        {
            // The last TurnPlay icons stay on: with three icons and TurnPlay 2, index 0 is hidden
            // and indexes 1 and 2 are shown.
            TurnPlayList[i].SetActive(TurnPlay >= (ValueDisplay - i));
        }
    }
    IEnumerator ShowGameOverDialog()
    {
        yield return new WaitForSeconds(1);
        GameOverDialog.Show();
    }
    public void BallInsert()
    {
        // Stored types are 1-based: a stored 1 picks BallList[0], and the player and background
        // work the same way.
        BallCurrent = PlayerPrefs.GetInt("BallType");
        BallClone = Instantiate(BallList[BallCurrent - 1], LocalInsertBall.transform.position, LocalInsertBall.transform.rotation);
    }
    public void PlayerInsert()
    {
        PlayerCurrent = PlayerPrefs.GetInt("PlayerType");
        PlayerClone = Instantiate(PlayerList[PlayerCurrent - 1], LocalInsertPlayer.transform.position, LocalInsertPlayer.transform.rotation);
    }
    public void BackgroundInsert()
    {
        BackGroundCurrent = PlayerPrefs.GetInt("BackgroundType");
        BackgroundClone = Instantiate(BackgroundList[BackGroundCurrent - 1], LocalInsertBackground.transform.position, LocalInsertBackground.transform.rotation);
    }

    public void LevelRandom()
    {
        BallSaver.SetActive(false);
        if (PlayerPrefs.GetInt("Newbie") != 1)
        {
            SelectedLevel++;
        }
        // The label shows the in-memory score, and then GoalPoint is reloaded from the saved
        // value.
        TextLevelCurrent.text = "Score: " + GoalPoint;
        GoalPoint = PlayerPrefs.GetInt("GoalPoint");
        // Example: stage 0 with 3 levels and SelectedLevel reaching 3 moves to level 0 of stage 1;
        // past the last stage it wraps to stage 0.
        if (SelectedLevel == stages[SelectedStage].levels.Length)
        {
            SelectedLevel = 0;
            ++SelectedStage;
        }
        if (SelectedStage == stages.Length)
        {
            SelectedStage = 0;
        }
        // A null stage, a null level list or a list too short for SelectedLevel falls back to
        // stage 0, level 0.
        if (stages[SelectedStage] == null || stages[SelectedStage].levels == null || stages[SelectedStage].levels.Length <= SelectedLevel)
        {
            SelectedStage = 0;
            SelectedLevel = 0;
        }
        LevelClone = Instantiate(stages[SelectedStage].levels[SelectedLevel], LocalInsertLevel.transform.position, LocalInsertLevel.transform.rotation);
    }

    public void TakeRandomLevel()
    {
        StartCoroutine(RandomNextLevel());
        // The score is saved right away so that LevelRandom, which reloads GoalPoint, keeps it.
        PlayerPrefs.SetInt("GoalPoint", GoalPoint);
    }
    IEnumerator RandomNextLevel()
    {
        yield return new WaitForSeconds(2.3f);
        LevelRandom();
    }

    private static string STAGE_LEVEL = "stage_level";
    private GameObject BallClone;
    private GameObject PlayerClone;
    private GameObject BackgroundClone;
    private GameObject LevelClone;
    private float StageLevel;
    public int TurnPlay;
    public int GoalPoint;
    private int SelectedStage;
    private int SelectedLevel;
    public int BallCurrent;
    public int PlayerCurrent;
    public int BackGroundCurrent;
    public GameObject LocalInsertLevel;
    public GameObject LocalInsertBall;
    public GameObject LocalInsertPlayer;
    public GameObject LocalInsertBackground;
    public GameObject BallSaver;
    public GameObject PageLoading;
    public GameObject[] TurnPlayList;
    public GameObject[] BallList;
    public GameObject[] PlayerList;
    public GameObject[] BackgroundList;
    public Stage[] stages;
    public Text TextLevelCurrent;

    /// <summary>
    /// Serializable so each stage's level prefabs can be set in the Inspector.
    /// </summary>
    [System.Serializable]
    public class Stage
    {
        public GameObject[] levels;
    }

    public void PushScore(string leaderboardId, int score)
    {
        Social.ReportScore(score, "YOUR_LEADERBOARD_ID", success => { });
    }

    /// <summary>
    /// Destroys the four spawned objects so a new game can spawn fresh ones; BallSaver and the turn
    /// icons are left as they are.
    /// </summary>
    public void QuitLevel()
    {
        Destroy(PlayerClone);
        Destroy(BackgroundClone);
        Destroy(BallClone);
        Destroy(LevelClone);
    }
}
