/*
 * Signs the player in to Google Play Games and reports the saved score to the leaderboard. Start
 * signs in automatically when autoLogin is set or an earlier sign-in was recorded. Login activates
 * the platform, reloads GoalPoint from preferences and authenticates; on success it records the
 * sign-in, subscribes a messaging topic, pushes the score and raises OnLoginSuccess.
 * ShowLeaderboard signs in first when needed.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;
using UnityEngine.Events;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;

public class GooglePlayGame : SingletonBehaviour<GooglePlayGame> {
    public System.Action OnLoginSuccess;

    public bool autoLogin = true;

    void Start() {
        if (autoLogin || PlayerPrefs.GetInt("gps_logged", 0) == 1) {
            Login();
        }
    }

    public void Login() {
        StartCoroutine(Login(null));
    }

    public IEnumerator Login(UnityEngine.Events.UnityAction<bool> callback) {
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
        LevelManagerment.Instance.GoalPoint = PlayerPrefs.GetInt("GoalPoint");
        yield return new WaitForSeconds(0.1f);
        // An exception from Authenticate is swallowed and ends the coroutine quietly.
        try {
            Social.localUser.Authenticate((bool success) => {
                Debug.Log("login GPG " + success);
                if (callback != null) {
                    // The callback gets failures too, because it runs before the early return.
                    callback(success);
                }
                if (!success) return;
                PlayerPrefs.SetInt("gps_logged", 1);
                CloudMessageReceiver.SubscribeTopic("op-login-gpg");
                LevelManagerment.Instance.PushScore("YOUR_LEADERBOARD_ID", LevelManagerment.Instance.GoalPoint);
                if (OnLoginSuccess != null) {
                    OnLoginSuccess();
                }
            });
        }
        catch (System.Exception) {
        }
    }

    /// <summary>
    /// Update player best score
    /// </summary>
    public void UpdatePlayerBestScore(ulong score) {
        // Nothing is sent while signed out.
        if (!Social.localUser.authenticated) {
            return;
        }
        LevelManagerment.Instance.PushScore("YOUR_LEADERBOARD_ID", (int)score);
    }

    public void ShowLeaderboard() {
        Debug.Log("show leaderboard");
        if (!Social.localUser.authenticated) {
            // Signs in first and retries once sign-in succeeds; a failed sign-in shows nothing.
            StartCoroutine(Login((bool success) => {
                if (success) {
                    ShowLeaderboard();
                }
            }));
        } else {
            // The current GoalPoint is pushed before the leaderboard opens.
            LevelManagerment.Instance.PushScore("YOUR_LEADERBOARD_ID", LevelManagerment.Instance.GoalPoint);
            PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
        }
    }
}
